/*
 * Base for navigators that build their screen flow from an XML navigation file and resolve the
 * action object for each view. CreateNavigation reads the entry view, then every mapping, then
 * every view with its mapping references, filling the mappings and _viewDefs dictionaries.
 * SetAction later turns a view name into an IAction, creating it by reflection on first use and
 * caching it in _actions. Subclasses supply form creation, view switching, history and marks
 * through the abstract members.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

using Vallalor.Babel.Action;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;

namespace Vallalor.Babel.Navigation {
    public abstract class ANavigator : INavigator {
        private const string _ATTAction = "action";
        private const string _ATTClass = "class";
        private const string _ATTKey = "key";
        private const string _ATTName = "name";
        private const string _ATTEntry = "entry";
        private const string _ATTActivity = "activity";
        private const string _TAGNavigation = "navigation";
        private const string _TAGSection = "section";
        private const string _TAGMapping = "mapping";
        private const string _TAGBacknode = "backnode";
        private const string _TAGTarget = "target";
        private const string _TAGView = "view";

		protected const string version0 = "V0";

		/// <summary>
		/// Public field that also backs the EscapeHandler property; both read and write the same
		/// value.
		/// </summary>
		public EscapeActionHandler escapeHandler;

		#region Declarations
		protected readonly ILogger log;
		
		/// <summary>
		/// View definitions by name, filled by CreateNavigation.
		/// </summary>
		protected Dictionary<string, ViewDefinition> _viewDefs;
		/// <summary>
		/// Cache of created actions by view name. An entry is added only after successful creation,
		/// so a view whose action failed is retried on every SetAction.
		/// </summary>
		protected Dictionary<string, IAction> _actions;
		
        protected Dictionary<string, Mapping> mappings;
        /// <summary>
        /// Must be assigned by the subclass before SetAction has to create an action; a null
        /// assembly makes creation fail, and the failure is only logged.
        /// </summary>
        protected Assembly _applicationAssembly;
        protected ViewDefinition _viewDef;
        protected IAction _action;
        protected bool sessionBroken;
		protected string _entry;
        protected HistoryStack historyStack;
        protected IBabelView previous;

        #endregion
		protected ANavigator() {
			log = Utility.Logger.LogManager.GetLogger();

			_viewDefs = new Dictionary<string, ViewDefinition>();
			_actions = new Dictionary<string, IAction>();
			mappings = new Dictionary<string, Mapping>();

			historyStack = HistoryStack.Instance;
		}

		#region Abstract methods and properties
		
		public abstract void Call(string nextView);

		public abstract void CollectGarbage();

		public abstract void Shutdown();

		public abstract void SetMark();

		public abstract void BackToLastMark();

		public abstract bool HasReturnMark();

		public abstract string ActionText { get; set; }

		public abstract string FormTitle { get; set; }

		public abstract EnterActionHandler EnterHandler {set;}
		#endregion

		public abstract void HistoryStepBack();

		public abstract void RefreshView();

		protected abstract void CreateForm(string entry);

		protected abstract void SetView(string nextView);

		protected void CreateNavigation(string file) {
		    XmlDocument doc = new XmlDocument();
		    // With no resolver, external DTDs and entities referenced by the file are not fetched.
		    doc.XmlResolver = null;
		    doc.Load(file);
		    XmlNode node = doc.SelectSingleNode("/" + _TAGNavigation);
            // The root must be a navigation element with an entry attribute; otherwise this line
            // throws a NullReferenceException.
            CreateForm(node.Attributes[_ATTEntry].Value);

		    XmlNodeList list = doc.SelectNodes("/" + _TAGNavigation + "/" + _TAGSection + "/" + _TAGMapping);
		    foreach(XmlNode map in list) {
	            // Only the mapping name attribute is required; missing target attributes become
	            // empty strings.
	            Mapping m = new Mapping(map.Attributes[_ATTName].Value);
	            foreach (XmlNode child in map.ChildNodes) {
	                if (child.Name.Equals(_TAGTarget)) {
	                    m.Targets.Add(new Target(child.Attributes[_ATTName] == null ? string.Empty : child.Attributes[_ATTName].Value,
	                                                child.Attributes[_ATTClass] == null ? string.Empty : child.Attributes[_ATTClass].Value,
	                                                child.Attributes[_ATTKey] == null ? string.Empty : child.Attributes[_ATTKey].Value));
	                }
	                else if (child.Name.Equals(_TAGBacknode)) {
	                    // A backnode is registered both as an ordinary target and as a backnode of
	                    // the same name.
	                    m.Targets.Add(new Target(child.Attributes[_ATTName] == null ? string.Empty : child.Attributes[_ATTName].Value,
	                                                child.Attributes[_ATTClass] == null ? string.Empty : child.Attributes[_ATTClass].Value,
	                                                child.Attributes[_ATTKey] == null ? string.Empty : child.Attributes[_ATTKey].Value));
	                    m.Backnodes.Add(new Backnode(child.Attributes[_ATTName] == null ? string.Empty : child.Attributes[_ATTName].Value));
	                }
	            }
	            // Duplicate mapping names make Dictionary.Add throw ArgumentException.
	            mappings.Add(m.Name, m);
	        }

		    // All mappings are read before any view, so a view may reference a mapping declared
		    // later in the file; an unknown mapping name throws KeyNotFoundException.
		    list = doc.SelectNodes("/" + _TAGNavigation + "/" + _TAGSection + "/" + _TAGView);
			foreach(XmlNode view in list) {
                ViewDefinition vd = new ViewDefinition(view.Attributes[_ATTName] == null ? string.Empty : view.Attributes[_ATTName].Value,
                                                        view.Attributes[_ATTClass] == null ? string.Empty : view.Attributes[_ATTClass].Value,
                                                        view.Attributes[_ATTAction] == null ? string.Empty : view.Attributes[_ATTAction].Value,
                                                        view.Attributes[_ATTActivity] == null ? string.Empty : view.Attributes[_ATTActivity].Value);

                foreach (XmlNode child in view.ChildNodes) {
	                if (child.Name.Equals(_TAGMapping)) {
						vd.Mappings.Add(mappings[child.Attributes[_ATTName].Value]);
                	}
				}

				// Duplicate view names throw ArgumentException.
				_viewDefs.Add(vd.Name, vd);
			}
		}

		/// <summary>
		/// Example: the first call for view X finds no cached action, loads X's definition into
		/// _viewDef, creates the type named in its action attribute through its parameterless
		/// constructor and caches it. A later call for X only reads the cache and leaves _viewDef
		/// as it was.
		/// </summary>
		protected void SetAction(string nextView) {
		    try {
		        _action = _actions[nextView];
		    }
		    catch (KeyNotFoundException) {
		        try {
		            _viewDef = _viewDefs[nextView];
		            _action = (IAction)Activator.CreateInstance(_applicationAssembly.GetType(_viewDefs[nextView].Action));
		            _actions.Add(nextView, _action);
		        }
		        catch(Exception e) {
		            // Failures are only logged, and no action is set for the view.
		            _action = null;
		            log.Error("Navigator.SetAction: " + e.Message);
		        }
		    }
		}

		/// <summary>
		/// Empty hook for subclasses, as is SetPowerManagement.
		/// </summary>
		public virtual void SetWaitCursor(bool show) {
		}

		public virtual void SetPowerManagement(bool enable) {
		}

		public bool SessionBroken {
			get { return sessionBroken; }
			set { sessionBroken = value; }
		}

        public IBabelView Previous {
            get { return previous; }
        }

		/// <summary>
		/// Defaults to false and ignores writes unless a subclass overrides it.
		/// </summary>
		public virtual bool ForceUpdate {
			get { return false; }
			set {}
		}

		public EscapeActionHandler EscapeHandler {
			get { return escapeHandler; }
			set { escapeHandler = value;}
		}
	}
}
