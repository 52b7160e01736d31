/*
 * Plays script rows by turning each keyword into a wait, a mouse click or drag, or a key sequence
 * sent to whichever window has focus. The keyword constants name a row's first field. Each
 * _Function method converts the remaining string fields and calls Thread.Sleep, SendKeys or one of
 * the Send methods. ExecuteScript loads a script file through CsvClass and handles every row in
 * order, while MainForm's worker repeats the same handling for an in-memory script. Numeric fields
 * go through Convert.ToInt32, so a malformed one throws to the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace MangaReaderAssistant
{
    public class ScriptFunctions
    {
        #region VARIABLES

        // Constants & variables
        public const string Comment_KeyWord = ";";
        /// <summary>
        /// Keywords must match exactly, including case and any surrounding spaces, because callers
        /// compare them with ==.
        /// </summary>
        public const string Wait_KeyWord = "Wait";
        public const string LeftClick_KeyWord = "LeftClick";
        public const string RightClick_KeyWord = "RightClick";
        public const string Drag_KeyWord = "Drag";
        public const string SendKeys_KeyWord = "SendKeys";

        #endregion

        #region SubmissionMethods

        /// <summary>
        /// Send left click
        /// </summary>
        public static void SendLeftClick(Point location)
        {
            // The cursor is moved first so that the press and release happen at the target point.
            Cursor.Position = location;
            NativeWin32.mouse_event(NativeWin32.MOUSEEVENTF_LEFTDOWN, (uint)location.X, (uint)location.Y, 0, new IntPtr());
            NativeWin32.mouse_event(NativeWin32.MOUSEEVENTF_LEFTUP, (uint)location.X, (uint)location.Y, 0, new IntPtr());
        }

        /// <summary>
        /// Send right click
        /// </summary>
        public static void SendRightClick(Point location)
        {
            Cursor.Position = location;
            NativeWin32.mouse_event(NativeWin32.MOUSEEVENTF_RIGHTDOWN, (uint)location.X, (uint)location.Y, 0, new IntPtr());
            NativeWin32.mouse_event(NativeWin32.MOUSEEVENTF_RIGHTUP, (uint)location.X, (uint)location.Y, 0, new IntPtr());
        }

        /// <summary>
        /// Send drag start
        /// </summary>
        public static void SendDrag(Point startLocation, Point endLocation)
        {
            Cursor.Position = startLocation;
            NativeWin32.mouse_event(NativeWin32.MOUSEEVENTF_LEFTDOWN, (uint)startLocation.X, (uint)startLocation.Y, 0, new IntPtr());
            // Holds the button down at the start point for 100 ms before moving to the end point
            // and releasing.
            Thread.Sleep(100);
            Cursor.Position = endLocation;
            NativeWin32.mouse_event(NativeWin32.MOUSEEVENTF_LEFTUP, (uint)endLocation.X, (uint)endLocation.Y, 0, new IntPtr());
        }

        /// <summary>
        /// Execute script
        /// </summary>
        public static void ExecuteScript(string fileName)
        {
            // Read data from file
            CsvClass csvClass = null;
            // A load failure shows a message and returns without playing anything.
            try { csvClass = new CsvClass(fileName); }
            catch (Exception) { MessageBox.Show("An error occurred while loading the file to play."); return; }

            // Process events
            for (int i = 0; i < csvClass.NumberRows; i++)
            {
                // Unlike the worker loop, a failing row here is reported and skipped while later
                // rows still run, and there is no cancellation check.
                try
                {
                    if (csvClass.GetCsvData(i, 0) == Comment_KeyWord)
                    {
                        Comment_Function(csvClass.GetCsvData(i, 1));
                    }
                    else if (csvClass.GetCsvData(i, 0) == Wait_KeyWord)
                    {
                        Wait_Function(csvClass.GetCsvData(i, 1));
                    }
                    else if (csvClass.GetCsvData(i, 0) == LeftClick_KeyWord)
                    {
                        LeftClick_Function(csvClass.GetCsvData(i, 1), csvClass.GetCsvData(i, 2));
                    }
                    else if (csvClass.GetCsvData(i, 0) == RightClick_KeyWord)
                    {
                        RightClick_Function(csvClass.GetCsvData(i, 1), csvClass.GetCsvData(i, 2));
                    }
                    else if (csvClass.GetCsvData(i, 0) == SendKeys_KeyWord)
                    {
                        SendKeys_Function(csvClass.GetCsvData(i, 1));
                    }
                    else if (csvClass.GetCsvData(i, 0) == Drag_KeyWord)
                    {
                        Drag_Function(csvClass.GetCsvData(i, 1), csvClass.GetCsvData(i, 2), csvClass.GetCsvData(i, 3), csvClass.GetCsvData(i, 4));
                    }
                }
                catch (System.Exception) { MessageBox.Show("An error has occured on line " + i); }
            }
        }

        #endregion

        #region FunctionMethods

        /// <summary>
        /// Handles comment keyword function
        /// </summary>
        public static bool Comment_Function(string comment)
        {
            // Comment rows are accepted and do nothing; the text is ignored and the result is
            // always true.
            bool returnValue = false;

            // Return
            returnValue = true;
            return returnValue;
        }

        /// <summary>
        /// Handles wait keyword function
        /// </summary>
        public static bool Wait_Function(string timeStr)
        {
            bool returnValue = false;

            // Perform function
            int waitMilliSec = Convert.ToInt32(timeStr);
            // Convert.ToInt32 throws for non-numeric text; Thread.Sleep throws
            // ArgumentOutOfRangeException for negatives other than -1, and -1 waits forever.
            Thread.Sleep(waitMilliSec);

            // Return
            returnValue = true;
            return returnValue;
        }

        /// <summary>
        /// Handles left click keyword function
        /// </summary>
        public static bool LeftClick_Function(string xStr, string yStr)
        {
            bool returnValue = false;

            // Perform function
            Point clickPoint = new Point(Convert.ToInt32(xStr), Convert.ToInt32(yStr));
            // Both coordinates are converted before the click, so a bad field throws before the
            // cursor moves.
            SendLeftClick(clickPoint);

            // Return
            returnValue = true;
            return returnValue;
        }

        /// <summary>
        /// Handles right click keyword function
        /// </summary>
        public static bool RightClick_Function(string xStr, string yStr)
        {
            bool returnValue = false;

            // Perform function
            Point clickPoint = new Point(Convert.ToInt32(xStr), Convert.ToInt32(yStr));
            SendRightClick(clickPoint);

            // Return
            returnValue = true;
            return returnValue;
        }

        /// <summary>
        /// Handles drag keyword function
        /// </summary>
        public static bool Drag_Function(string xStartStr, string yStartStr, string xEndStr, string yEndStr)
        {
            bool returnValue = false;

            // Perform function
            Point startPoint = new Point(Convert.ToInt32(xStartStr), Convert.ToInt32(yStartStr));
            Point endPoint = new Point(Convert.ToInt32(xEndStr), Convert.ToInt32(yEndStr));
            // All four coordinates are converted first, so a bad end field throws before the
            // button is pressed.
            SendDrag(startPoint, endPoint);

            // Return
            returnValue = true;
            return returnValue;
        }

        /// <summary>
        /// Handles sendkeys keyword function
        /// </summary>
        public static bool SendKeys_Function(string keysStr)
        {
            // Initialize return value
            bool returnValue = false;

            // Get keys final string
            int keysLeftIndex = keysStr.IndexOf('"') + 1;
            // IndexOf returns -1 when there is no quote, which makes the left index 0; for
            // "{down}" the left index is 1 and the right is 7, so {down} is sent.
            int keysRightIndex = keysStr.LastIndexOf('"');
            // Nothing is sent and false is returned with no quotes (left 0, right -1) or a single
            // quote (right falls before left); an empty pair "" sends an empty string.
            if (keysRightIndex >= keysLeftIndex)
            {
                // Send keys
                string keysFinalStr = keysStr.Substring(keysLeftIndex, keysRightIndex - keysLeftIndex);
                // SendWait sends to the active window and waits until the keystrokes have been
                // processed before returning.
                SendKeys.SendWait(keysFinalStr);
                returnValue = true;
            }

            // Return
            return returnValue;
        }

        #endregion
    }
}
