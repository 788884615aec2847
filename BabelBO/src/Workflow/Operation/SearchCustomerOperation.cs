/*
 * Finds a customer from a search term and stores the chosen customer number in the session,
 * aborting the action otherwise. Operate normalises and checks the term, searches one or two
 * partner functions, and throws ActionAbortedException on cancel, failure or no match.
 * performSearch turns the session's result list into a sorted choice dialog.
 */
namespace Vallalor.Babel.Workflow.Operation
{
	using System;
	using System.Collections.Generic;

	using Vallalor.Babel.BO;
	using Vallalor.Babel.Dialog;
	using Vallalor.Babel.Interface;
    using Vallalor.Babel.Session;
	using Vallalor.Babel.BabelAppContext;
	using Vallalor.Babel.Workflow.Operation.Exceptions;
    
	public class SearchCustomerOperation
	{
		private IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;

		internal void Operate(string searchTerm, string partnerFunction)
		{
			string search = string.Empty;
			// The term is upper-cased and trimmed before the length check, so " ab " counts as 2
			// characters and is rejected.
			searchTerm = searchTerm.ToUpper();
			searchTerm = searchTerm.Trim();
			
			if (searchTerm.Length < 3)
			{
                BabelContext.Dialog.Show(string.Format(this.manager.GetString("ERROR_SEARCH_TERM_TOO_SHORT"), (3).ToString()));
				throw new ActionAbortedException();				
			}
			
			// Without a partner function, "WE" is searched first and "AG" only when that found
			// nothing; a null result skips the second search.
			if (partnerFunction.Equals(string.Empty))
			{
				search = this.performSearch(searchTerm, "WE");
				if (search != null && search.Equals(string.Empty))
				{
					search = this.performSearch(searchTerm, "AG");
				}
			}
			else
			{
				search = this.performSearch(searchTerm, partnerFunction);
			}
			
			if (search == null)
			{
				throw new ActionAbortedException();		
			}
			else if (search.Equals(string.Empty))
			{
				BabelContext.Dialog.Show(string.Format(this.manager.GetString("ERROR_NO_CUSTOMER_FOUND"), searchTerm));
				throw new ActionAbortedException();
			}
			
			BabelSession.Instance.FoundCustomerNumber = search;
		}
		
		/// <summary>
		/// Returns null when the search fails or the user cancels, an empty string when no customer
		/// matches, and otherwise the KunNr2 of the chosen contact.
		/// </summary>
		private string performSearch(string searchTerm, string partnerFunction)
		{
			List<CustomerContact> list = BabelSession.Instance.SearchCustomer(searchTerm, partnerFunction);
			
			if (list == null)
			{
				return null;
			}
			else if (list.Count == 0)
			{
				return string.Empty;
			}
			
			List<IMultipleChoiceItem> mcList = new List<IMultipleChoiceItem>();
			foreach (CustomerContact customer in list)
			{
				mcList.Add(customer);
			}
			
			mcList.Sort(new MultipleChoiceItemSortAscending());
			
			// The first entry of the sorted list is preselected.
			IMultipleChoiceItem mcResult = BabelContext.MultipleChoiceDialog.Show(string.Empty,this.manager.GetString("DIALOG_SELECT_CUSTOMER"), mcList, mcList[0], true);
			
			if (mcResult != null)
			{
				return (mcResult as CustomerContact).KunNr2;
			}
			
			return null;
		}
	}
}
