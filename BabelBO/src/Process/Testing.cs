/*
 * Drives a cylinder retest. The constructor loads the testable containers through a workflow, and
 * callers set Container to the container under test. CollectContainer records it when the test
 * passed. Processed entries are handed out once through GetProcessedItem, and
 * MoveTested2TargetStorageLocation posts all collected containers to a target storage location.
 */
using System.Collections.Generic;

using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Process {
    /// <summary>
    /// Process class for cylinder retest
    /// </summary>
    public class Testing {

		public const char actionPassed = 'P';

		public const char actionScrap = 'S';

        /// <summary>
        /// Keyed by container id, since SetContainerProcessed looks entries up by ContainerId.
        /// </summary>
        private Dictionary<string, TestingListViewItem> container;
        private List<IContainer> testedContainer;
        private IContainer testable;
        
        private string nextImpDate;
        private string certNumber;
        private bool passed;
        private bool sellToCustomer;

        private TestingListViewItem processedItem;

        private bool initList = true;

        /// <summary>
        /// Creator
        /// </summary>
        public Testing(bool passed, string nextImpDate, string certNumber, bool sellToCustomer) {
            this.nextImpDate = nextImpDate;
            // A failed test keeps no certificate number.
            this.certNumber = passed ? certNumber : string.Empty;
            this.passed = passed;
            this.sellToCustomer = sellToCustomer;

            GetTestingContainerListOperation op = new GetTestingContainerListOperation();
            GetTestingContainerList command = new GetTestingContainerList(op);
            IWorkflowController ctrl = BabelContext.WorkFlowControllerFactory.GetWorkflowController(command);
            ctrl.Process(false);
            // The list is read from the command as soon as Process returns.
            container = command.Container;
            testedContainer = new List<IContainer>();
        }

        public string NextImpDate {
            get { return nextImpDate;}
        }

        public string CertNumber {
            get { return certNumber;}
        }

		public bool Passed {
			get { return passed; }
		}

		public bool SellToCustomer {
			get { return sellToCustomer; }
		}

		/// <summary>
		/// Gives P for a passed test and S otherwise.
		/// </summary>
		public string Action {
			get {
				if (!passed) {
					return actionScrap.ToString();
				}
				return actionPassed.ToString();
			}
		}

        public IEnumerable<TestingListViewItem> GetContainer() {
            // InitList stays true only until the list is fetched for the first time.
            initList = false;
            return container.Values;
        }

        public int ContainerCount {
            get { return container.Values.Count;}
        }

        public IContainer Container {
            get { return testable; }
            set { testable = value; }
        }

        public bool CollectedCylinder {
            get { return testedContainer.Count > 0; }
        }

        public bool InitList {
            get { return initList; }
        }

        public void SetContainerProcessed(IContainer c) {
            // A container missing from the loaded list leaves the current processed item
            // unchanged.
            if (container.ContainsKey(c.ContainerId)) {
            	processedItem = container[c.ContainerId];
            }
        }

        public TestingListViewItem GetProcessedItem() {
        	// One-shot: a second call without another SetContainerProcessed returns null.
        	TestingListViewItem result = processedItem;
			processedItem = null;
        	return result;
        }

        internal void MoveTested2TargetStorageLocation(string targetStloc) {
            // Built with 0002 and targetStloc, then filled with every collected container.
            ChangeStoreLocMovement cslm = new ChangeStoreLocMovement("0002", targetStloc);
            foreach (IContainer item in testedContainer) {
                cslm.Add(item);
            }
            
            try {
                CompleteSortingOperation cso = new CompleteSortingOperation();
                CompleteSorting sorting = new CompleteSorting(cso, cslm, null, null);
                IWorkflowController ctrl = BabelContext.WorkFlowControllerFactory.GetWorkflowController(sorting);
                ctrl.Process(false);
            } catch (ContainerLockedException) {
            } catch {
                throw;
            }
        }

        internal void CollectContainer() {
            // Failed tests collect nothing, so only passed containers are ever moved.
            if (passed &&  testable != null) {
            	// An earlier entry with the same ContainerId is replaced. The break is required
            	// because removing from a list inside foreach makes the next iteration throw.
            	foreach (IContainer c in testedContainer) {
                    if (c.ContainerId.Equals(testable.ContainerId)) {
                        testedContainer.Remove(c);
            			break;
                    }
                }
                testedContainer.Add(testable);
				SetContainerProcessed(testable);
            }
        }
    }
}
