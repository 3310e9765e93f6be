using System;

namespace ExtControl
{
    public class ConsoleProgress
    {
        /// <summary>
        /// Renders a console progress bar.
        /// </summary>
        /// <param name="percentage">The percentage value of the progress bar</param>
        public static void RenderConsoleProgress(int percentage)
        {
            RenderConsoleProgress(percentage, BarPosition.Separated);
        }
        /// <summary>
        /// Renders a console progress bar.
        /// </summary>
        /// <param name="percentage">The percentage value of the progress bar</param>
        /// <param name="barPos">The Bar Position, Separated or Overlapped</param>
        public static void RenderConsoleProgress(int percentage, BarPosition barPos)
        {
            // The fill color is the current foreground, so the default bar only changes the
            // character.
            RenderConsoleProgress(percentage, '▐', Console.ForegroundColor, string.Format("{0}%", percentage), barPos);
        }

        /// <summary>
        /// Renders a console progress bar with the specified character, color and message.
        /// </summary>
        /// <param name="percentage">The percentage value</param>
        /// <param name="progressBarCharacter">The character to use when rendering the progress bar fill</param>
        /// <param name="color">The color of the progress bar fill</param>
        /// <param name="message">A string message representing the progress bar percentage value</param>
        private static void RenderConsoleProgress(int percentage, char progressBarCharacter, ConsoleColor color, string message, BarPosition barPos)
        {
            // Console errors, such as having no console window, are swallowed so progress output
            // does not stop the caller.
            try
            {
                Console.CursorVisible = false;

                ConsoleColor oldColor = Console.ForegroundColor;
                Console.ForegroundColor = color;
                Console.CursorLeft = 0;

                // One column short of the window so the bar does not wrap. With width 81 there are
                // 80 cells, and 45% fills 36.
                int totalChars = Console.WindowWidth - 1;
                // Above 100 the bar stays full. Below 0 the fill count goes negative, and the
                // exception is caught below.
                int fillNum = (int)((totalChars * Math.Min(percentage, 100)) / 100.0);

                var progressBar = new string(progressBarCharacter, fillNum) + new string(' ', (totalChars - fillNum));
                Console.Write(progressBar);


                if (string.IsNullOrEmpty(message))
                    message = string.Empty;


                // Separated puts the message on the line below, then steps back up so the next
                // call redraws the bar in place. A new line, unlike moving the cursor, scrolls when
                // the bar is on the last row.
                if (barPos == BarPosition.Separated)
                    Console.WriteLine();
                

                OverwriteConsoleMessage(message, barPos);

                if (barPos == BarPosition.Separated)
                    Console.CursorTop--;
                
                Console.ForegroundColor = oldColor;
                Console.CursorVisible = true;

                if(percentage>=100)
                {
                    // At 100 the cursor moves past the bar and message lines.
                    Console.WriteLine();
                    Console.WriteLine();
                    
                    Console.CursorLeft = 0;
                }
            }
            catch (Exception)
            {
                // sssh
            }
        }

        /// <summary>
        /// Overwrites a message on the current line using the specified string message.
        /// </summary>
        /// <param name="message">The message string</param>
        private static void OverwriteConsoleMessage(string message, BarPosition barPos)
        {
            Console.CursorLeft = 0;
            var maxWidth = Console.WindowWidth - 1;
            if (message.Length > maxWidth)
            {
                // Long messages are cut with an ellipsis. With a maximum of 80 the first 77
                // characters are kept, plus "...".
                message = message.Substring(0, (maxWidth - 3)) + "...";
            }
            // Separated pads to full width to wipe out a longer earlier message. Overlapped
            // leaves the rest of the bar visible.
            if (barPos == BarPosition.Separated) message += new string(' ', maxWidth - message.Length);

            Console.Write(message);
               
        }
    }
}
