/*
 * Forwards each print event of its own job to the document at index _current, calling that
 * document's protected handlers by reflection. _current and the saved begin-print arguments carry
 * state between calls, and OnPrintPage is where one document ends and the next begins.
 */
using System.Drawing.Printing;
using System.Reflection;

namespace NEM_Review_Client.Utility
{
    // Prints several documents one after the other as one print job: each document's own
    // BeginPrint, QueryPageSettings, PrintPage and EndPrint run in turn on the shared job.
    public class MultiPrintDocument : PrintDocument
    {
        private const BindingFlags PROTECTED_INSTANCE = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// Calling these protected methods on another PrintDocument raises that document's own
        /// events, so its handlers run as if it printed alone.
        /// </summary>
        private static readonly MethodInfo _onBeginPrint = typeof(PrintDocument).GetMethod("OnBeginPrint", PROTECTED_INSTANCE);
        private static readonly MethodInfo _onEndPrint = typeof(PrintDocument).GetMethod("OnEndPrint", PROTECTED_INSTANCE);
        private static readonly MethodInfo _onQueryPageSettings = typeof(PrintDocument).GetMethod("OnQueryPageSettings", PROTECTED_INSTANCE);
        private static readonly MethodInfo _onPrintPage = typeof(PrintDocument).GetMethod("OnPrintPage", PROTECTED_INSTANCE);

        private readonly PrintDocument[] _documents;
        private int _current;
        private PrintEventArgs _printEventArgs;

        public MultiPrintDocument(PrintDocument[] documents)
        {
            // A null list behaves as an empty one, which OnBeginPrint then cancels.
            _documents = documents ?? new PrintDocument[0];
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            // Reset on every job, so the same object can be printed more than once.
            _current = 0;
            // Kept so that the EndPrint of a finished document and the BeginPrint of the next one,
            // both called from OnPrintPage, get this job's arguments.
            _printEventArgs = e;
            if (_documents.Length == 0)
            {
                e.Cancel = true;
                return;
            }
            _onBeginPrint.Invoke(_documents[0], new object[] { e });
        }

        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {
            base.OnQueryPageSettings(e);
            if (_current < _documents.Length)
            {
                _onQueryPageSettings.Invoke(_documents[_current], new object[] { e });
            }
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            if (_current >= _documents.Length)
            {
                return;
            }

            _onPrintPage.Invoke(_documents[_current], new object[] { e });
            // More pages or a cancel leave the same document current for the next call.
            if (e.Cancel || e.HasMorePages)
            {
                return;
            }

            // The current document is done: the next one starts on a new page.
            _onEndPrint.Invoke(_documents[_current], new object[] { _printEventArgs });
            _current++;
            if (_current < _documents.Length)
            {
                _onBeginPrint.Invoke(_documents[_current], new object[] { _printEventArgs });
                // Asks for another page, which goes to the newly begun document; after the last
                // document, HasMorePages stays false and the job ends.
                e.HasMorePages = true;
            }
        }
    }
}
