/*
 * Carries a reading script and a repeat count from the main form into a BackgroundWorker: it is
 * the object passed to RunWorkerAsync and read back from DoWorkEventArgs.Argument in the worker.
 */
using System.ComponentModel;

namespace MangaReaderAssistant
{
    public class BackgroundScriptExecutionArguments : DoWorkEventArgs
    {
        #region Public_Properties

        /// <summary>
        /// Properties
        /// </summary>
        public string ScriptToExecute { get; set; }
        public int NumberRepeats { get; set; }

        /// <summary>
        /// Constructors
        /// </summary>
        public BackgroundScriptExecutionArguments(object argument)
            : base(argument)
        {
        }

        #endregion
    }
}
