/*
 * Holds ANSI SGR escape sequences for coloring console text. Each constant is an escape character
 * followed by a bracketed code: 30–37 pick a foreground color, 40–47 a background color, 39 and 49
 * reset them, 1 turns on bold intensity and 22 turns it off.
 */
namespace Obrotro.Diagnostics.Tracing
{
    public static class AnsiColors
    {
        /// <summary>
        /// Resets both the foreground color and bold intensity, so text written after a bright
        /// color does not stay bold.
        /// </summary>
        internal const string DefaultForegroundColor = "\u001B[39m\u001B[22m";
        internal const string DefaultBackgroundColor = "\u001B[49m";

        internal const string Foreground_Black = "\u001B[30m";
        internal const string Foreground_DarkRed = "\u001B[31m";
        internal const string Foreground_DarkGreen = "\u001B[32m";
        internal const string Foreground_DarkYellow = "\u001B[33m";
        internal const string Foreground_DarkBlue = "\u001B[34m";
        internal const string Foreground_DarkMagenta = "\u001B[35m";
        internal const string Foreground_DarkCyan = "\u001B[36m";
        internal const string Foreground_Gray = "\u001B[37m";

        /// <summary>
        /// The bright variants are the dark codes with a bold (1m) prefix. Of these constants, only
        /// DefaultForegroundColor carries the 22m that undoes that prefix.
        /// </summary>
        internal const string Foreground_Red = "\u001B[1m\u001B[31m";
        internal const string Foreground_Green = "\u001B[1m\u001B[32m";
        internal const string Foreground_Yellow = "\u001B[1m\u001B[33m";
        internal const string Foreground_Blue = "\u001B[1m\u001B[34m";
        internal const string Foreground_Magenta = "\u001B[1m\u001B[35m";
        internal const string Foreground_Cyan = "\u001B[1m\u001B[36m";
        internal const string Foreground_White = "\u001B[1m\u001B[37m";

        internal const string Background_Black = "\u001B[40m";
        internal const string Background_DarkRed = "\u001B[41m";
        internal const string Background_DarkGreen = "\u001B[42m";
        internal const string Background_DarkYellow = "\u001B[43m";
        internal const string Background_DarkBlue = "\u001B[44m";
        internal const string Background_DarkMagenta = "\u001B[45m";
        internal const string Background_DarkCyan = "\u001B[46m";
        internal const string Background_Gray = "\u001B[47m";
    }
}
