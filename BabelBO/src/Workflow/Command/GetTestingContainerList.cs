/*
 * Command that runs its operation on Execute and keeps the returned dictionary in Container.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
	public class GetTestingContainerList : ICommand
	{
		private GetTestingContainerListOperation operation;
		/// <summary>
		/// Starts empty so Container is non-null before Execute; Execute replaces the dictionary
		/// instead of filling it, so a reference read earlier goes stale.
		/// </summary>
		Dictionary<string, TestingListViewItem> container = new Dictionary<string, TestingListViewItem>();

		public GetTestingContainerList(GetTestingContainerListOperation operation)
		{
			this.operation = operation;
		}

		public Dictionary<string, TestingListViewItem> Container
		{
			get { return this.container; }
		}

		#region ICommand Member

		public void Execute()
		{
			container = operation.Operate();
		}

		#endregion
	}
}
