document.title = "ad";
