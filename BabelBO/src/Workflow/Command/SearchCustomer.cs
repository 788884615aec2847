/*
 * Command that stores a search term and a partner function, then passes both to the customer
 * search operation when Execute is called.
 */
using Vallalor.Babel.Workflow.Operation;

namespace Vallalor.Babel.Workflow.Command
{
    public class SearchCustomer : ICommand
    {
        private SearchCustomerOperation operation;
        private string searchTerm, partnerFunction;

        public SearchCustomer(SearchCustomerOperation operation, string searchTerm, string partnerFunction)
        {
            this.operation = operation;
            this.searchTerm = searchTerm;
            this.partnerFunction = partnerFunction;
        }

        public void Execute()
        {
            operation.Operate(searchTerm, partnerFunction);
        }
    }
}
