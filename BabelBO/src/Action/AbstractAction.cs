/*
 * Base for actions: each instance picks up the shared resource manager and session when it is
 * constructed. Callers run PerformTasksOnInitialization, which calls the overridable
 * TasksOnInitialization hook unless a subclass has cleared the flag. Subclasses supply Perform and
 * Navigate.
 */
using System;
using Vallalor.Babel.Session;
using Vallalor.Babel.Interface;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.ErrorHandler;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Utility;

namespace Vallalor.Babel.Action {
  public abstract class AbstractAction : IAction {
    #region Fields
    protected static readonly ILogger log = Vallalor.Babel.Utility.Logger.LogManager.GetLogger();
    /// <summary>
    /// Read from the context at construction, so each action keeps the manager reference it started
    /// with.
    /// </summary>
    protected IBabelResourceManager manager = BabelContext.BabelResourceManager;
    protected BabelSession session = BabelSession.Instance;
    #endregion
    #region TasksOnInitialization
    /// <summary>
    /// Subclasses set this to false to skip TasksOnInitialization.
    /// </summary>
    protected bool requiresTasksOnInitialization = true;

    public void PerformTasksOnInitialization() {
      if (this.requiresTasksOnInitialization)
        this.TasksOnInitialization();
    }

    /// <summary>
    /// Empty by default, so keeping the flag set costs nothing for subclasses that do not override
    /// it.
    /// </summary>
    protected virtual void TasksOnInitialization() { }
    #endregion

    #region IAction Member
    public abstract void Perform(Vallalor.Babel.View.IBabelView view);
    public abstract void Navigate(string nextView);

    /// <summary>
    /// Default cancel goes one step back in navigation history.
    /// </summary>
    public virtual void CancelClicked() {
      BabelContext.Navigator.HistoryStepBack();
    }
    #endregion
  }
}
