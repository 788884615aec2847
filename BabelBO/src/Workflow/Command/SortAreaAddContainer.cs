/*
 * Wraps one sorting-area add-container request as a command: the constructor stores the operation,
 * the container, the target sorting area and the container action. Execute passes them unchanged
 * to the operation's Operate, so nothing is done until Execute is called.
 */
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.BO;
using Vallalor.Babel.Process;

namespace Vallalor.Babel.Workflow.Command
{
  public class SortAreaAddContainer : ICommand
  {
  
    private IContainer container;
    private SortAreaAddContainerOperation operation;
    private Vallalor.Babel.Process.SortingArea sortingArea;
    private IContainerAction action;

  	public SortAreaAddContainer(SortAreaAddContainerOperation operation, 
                                IContainer container,
                                Vallalor.Babel.Process.SortingArea sortingArea,
                                IContainerAction action)
  	{
      this.operation = operation;
      this.container = container;
      this.sortingArea = sortingArea;
      this.action = action;      
  	}
  
    public void Execute()
    {
      operation.Operate(sortingArea, container, action);
    }
  }
}
