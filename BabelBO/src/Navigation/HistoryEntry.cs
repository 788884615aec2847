/*
 * Holds one navigation history record: a target name and its list of Backnodes, both fixed at
 * construction, plus a return-mark flag that starts false and can be set later.
 */
using System.Collections.Generic;

namespace Vallalor.Babel.Navigation
{
	public class HistoryEntry
	{
		private string target;
        private List<Backnode> backnodes;
        private bool returnMark = false;

		public HistoryEntry(string target, List<Backnode> backnodes)
		{
			this.target = target;
            this.backnodes = backnodes;
        }

		public string Target
		{
			get { return this.target; }
		}

        public List<Backnode> Backnodes
        {
            get { return this.backnodes; }
        }

        public bool IsReturnMark
        {
            get { return this.returnMark; }
            set { this.returnMark = value; }
        }
	}
}
