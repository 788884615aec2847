using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
    /// <summary>
    /// Klasse für die Übertragung eines Offline abgelegten
    /// Auftrages in die Datenbank 
    /// </summary>
    public class UploadOfflineTicketOperation {
        private bool broken; //true, wenn eine WasConnectionErrorException auftritt
        /// <summary>
        /// Starts true, so Success reads true before Operate has run.
        /// </summary>
        private bool success = true;

        /// <summary>
        /// gibt true zurück wenn die Übertragung abgebrochen werden musste
        /// </summary>
        public bool Broken {
            get { return broken; }
        }

        /// <summary>
        /// gibt wider, ob der Vorgang fehlerfrei abgelaufen ist
        /// </summary>
        public bool Success {
            get { return success; }
        }

        /// <summary>
        /// überträgt Daten aus dem Offline Cache in die PC-Basis Datenbank
        /// </summary>
        public void Operate() {
            try {
                success = BabelSession.Instance.UploadOfflineTicket();
            } catch (WasConnectionErrorException) {
                // Only a connection error sets Broken. A false return leaves it false, and other
                // exceptions propagate with both flags unchanged.
                broken = true;
                success = false;
                // Clears the navigator's broken-session flag even though the upload failed, so the
                // lost connection is recorded only in Broken and Success.
                BabelContext.Navigator.SessionBroken = false;
            }
        }
    }
}
