/*
 * Holds a timestamp string together with a BuKrs string as plain settable properties, with no
 * checks or conversion.
 */
namespace Vallalor.Babel.BO
{
    public class LastSyncTimeStamp
    {
        private string timeStamp;
        private string bukrs;

        public string BuKrs
        {
            get { return this.bukrs; }
            set { this.bukrs = value; }
        }
        
        public string TimeStamp
        {
            get { return this.timeStamp; }
            set { this.timeStamp = value; }
        }
    }
}
