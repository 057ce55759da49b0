// Stand-in for the program's string-hiding helper Module1: SERT returns the text it is given, unchanged; it decodes nothing.
public static class Module1
{
    public static string SERT(string text, int key) => text;
}
