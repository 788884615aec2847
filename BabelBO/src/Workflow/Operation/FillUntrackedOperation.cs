/*
 * Completes the session's current fill batch. For a batch-managed product it first needs a Yes to
 * a company-code specific question. It throws ActionAbortedException when that text is missing or
 * the answer is anything else. On success the batch is cleared; on failure an error is shown and
 * the action is aborted.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Workflow.Operation
{
	internal class FillUntrackedOperation
	{
		private IBabelResourceManager manager = BabelContext.BabelResourceManager;
		private BabelSession session = BabelSession.Instance;

		#region IOperation Members

		public void Operate(Process.Filling filling)
		{
			if (session.FillBatch.GetFilling().Product.IsBatchManaged)
			{
				string text = CompanyCodeSpecificTextUtil.Instance.GetText(TextId.FillingMedical, true);
				if (!text.Equals(string.Empty))
				{
					var result = BabelContext.Dialog.Show(text, string.Empty, BabelMessageBoxButtons.YesNo);
					switch (result)
					{
						case BabelDialogResult.Yes:
							break;

						default:
							throw new Exceptions.ActionAbortedException();
					}
				}
				else
					throw new Exceptions.ActionAbortedException();
			}
			// FillBatch is cleared only on success, so after a failed completion the batch stays
			// in the session.
			if (session.CompleteFilling(session.FillBatch))
				session.FillBatch = null;
			else
			{
				BabelContext.Dialog.Show(this.manager.GetString("ERROR_COMPLETE_FILLING"));
				throw new Exceptions.ActionAbortedException();
			}
		}

		#endregion
	}
}
