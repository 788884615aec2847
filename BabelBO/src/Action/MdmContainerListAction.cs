/*
 * Lists the master-data search results held in session.SearchResults so the user can choose one
 * container to maintain. The column layout depends on session.SelectedContainerType and, for
 * cylinders, on which search criteria were filled in. IndexChanged enables OK and highlights the
 * row, and ItemChecked writes the index into the view. OkClicked reads the 1-based index, reloads
 * the container, validates it for master-data maintenance, stores it in the session slot for its
 * type and navigates to the matching maintenance view.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Util;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.Validating;
using Vallalor.Babel.Validating.ErrorHandler;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.View.MasterData;

namespace Vallalor.Babel.Action {
    public class MdmContainerListAction : AContainerAction {

        private IMdmContainerListView view;
        /// <summary>
        /// Set from the selected container type in Perform.
        /// </summary>
        private Type scannedType = null;
        /// <summary>
        /// True only when both the manufacturer cylinder number and the container number criteria
        /// are non-empty.
        /// </summary>
        private bool completeQuery;

        public override void Navigate(string nextView) {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view) {

            this.view = view as IMdmContainerListView;
            // The scanner is switched off here and BarcodeScanned ignores input, so selection
            // happens only through the list.
            SetScanner(false);

            BabelContext.Navigator.ActionText = manager.GetString("CHOOSEDATASET");
            this.view.ManufCylNumberLabelText = manager.GetString("MANUFACTURERNR");
            this.view.ManufCylNumber = string.Empty;
            this.view.ContainerNumb = string.Empty;
            
            if(session.SearchCriterium != null) {
                this.view.ManufCylNumber = session.SearchCriterium.ManufCylNumber;
                this.view.ContainerNumb = session.SearchCriterium.ContainerNumb;
                completeQuery = !session.SearchCriterium.ManufCylNumber.Equals(string.Empty) && !session.SearchCriterium.ContainerNumb.Equals(string.Empty);
            }

            this.view.ContainerNumbLabelText = manager.GetString("OWNERNR");
            this.view.FirstColumnTitle = manager.GetString("POS");
            this.view.SecondColumnTitle = manager.GetString("CUSTOMERNUMBER");
            this.view.ThirdColumnTitle = manager.GetString("PRODUCT_DESC");
            this.view.FourthColumnTitle = string.Empty;
            this.view.FifthColumnTitle = string.Empty;
            this.view.OkButtonText = manager.GetString("OK");
            this.view.CancelButtonText = manager.GetString("END");
            this.view.Index = string.Empty;
            
            // Bundles, generic containers, ice bins and pallets show position, customer number and
            // product description. Cylinders get a layout built from the search criteria below.
            switch (session.SelectedContainerType) {
                case ContainerType.Bundle:
                    scannedType = typeof(Bundle);
                    this.view.VisibleColumns(MdmContainerListColumns.ThirdColumn);
                    break;
                case ContainerType.Generic:
                    scannedType = typeof(GenericContainer);
                    this.view.VisibleColumns(MdmContainerListColumns.ThirdColumn);
                    break;
                case ContainerType.IceBin:
                    scannedType = typeof(IceBin);
                    this.view.VisibleColumns(MdmContainerListColumns.ThirdColumn);
                    break;
                case ContainerType.Pallet:
                    scannedType = typeof(Pallet);
                    this.view.VisibleColumns(MdmContainerListColumns.ThirdColumn);
                    break;
                case ContainerType.Cylinder:
                    scannedType = typeof(Cylinder);
                    
                    this.view.SecondColumnTitle = manager.GetString("MANUFACTURER");
                    this.view.ThirdColumnTitle = manager.GetString("OWNERNR");
                    this.view.FourthColumnTitle = manager.GetString("CAPACITY");
                    this.view.FifthColumnTitle = manager.GetString("WEIGHT");
                    
                    // When both numbers were given, the owner number column is dropped: the third
                    // and fourth titles become capacity and weight.
                    if (completeQuery) {
                        this.view.VisibleColumns(MdmContainerListColumns.FourthColumn);
                        this.view.ThirdColumnTitle = manager.GetString("CAPACITY");
                        this.view.FourthColumnTitle = manager.GetString("WEIGHT");
                    }
                    else {
                        this.view.VisibleColumns(MdmContainerListColumns.FifthColumn);
                        // Otherwise the third column shows the number that was not searched for:
                        // the owner number when the container number criterion is empty, else the
                        // manufacturer number.
                        if (session.SearchCriterium.ContainerNumb.Equals(string.Empty)) {
                            this.view.ThirdColumnTitle = manager.GetString("OWNERNR");
                        }
                        else {
                            this.view.ThirdColumnTitle = manager.GetString("MANUFACTURERNR");
                        }
                        this.view.FourthColumnTitle = manager.GetString("CAPACITY");
                        this.view.FifthColumnTitle = manager.GetString("WEIGHT");
                    }
                    break;
            }

            if (this.view.OkButtonClickedEvent == null) {
                this.view.OkButtonClickedEvent += OkClicked;
                this.view.CancelButtonClickedEvent += CancelClicked;
                this.view.IndexChangedEvent += IndexChanged;
                this.view.ListItemChecked += ItemChecked;
            }

            BabelContext.Navigator.EscapeHandler = CancelClicked;
            BabelContext.Navigator.EnterHandler = OkClicked;

            // OK stays disabled until IndexChanged receives a non-empty index.
            this.view.OkEnabled = false;

            InitData();
            this.view.SetInputFocus();
            this.view.Show();
        }

        private void InitData() {

            view.ClearContainer();

            // Rows are numbered from 1 and keyed by barcode. OkClicked subtracts 1, so the row at
            // position "3" maps to SearchResults[2].
            int line = 1;

            foreach (SearchResult result in session.SearchResults) {
                view.AddItem(new SearchResultConverter().ConvertToStringArray(line.ToString(), result, session.SelectedContainerType), result.Barcode);
                line++;
            }
        }

        protected void OkClicked() {
            if (view.ItemIsSelected) {
                
                int index = int.Parse(view.Index);
                SearchResult selectedResult = session.SearchResults[index - 1];
                
                try {
                    // Only the first returned container is used. An empty list ends the method
                    // with no message and no navigation.
                    List<IContainer> containers = session.GetContainer(string.Empty, selectedResult.ContainerId, "X", false);

                    if (containers.Count > 0) {

                        session.Barcode = containers[0].Barcode;
                        session.ScannedContainer = containers[0];

                        IValidator validator = ValidatorFactory.Instance.GetValidator(session.ScannedContainer);
                        validator.Validate(Transactions.MasterdataMaintenance);

                        if (validator.HasErrors) {

                            // UnexpectedError is added only when absent, so every failed
                            // validation passes it to ErrorsHandled along with the real errors. If
                            // they are not handled, the user stays on the list.
                            if (!validator.Errors.Contains(ValidatingError.UnexpectedError)) {
                                validator.Errors.Add(ValidatingError.UnexpectedError, string.Empty);
                            }

                            if (!ErrorsHandled(this, validator.Errors, Transaction.Transactions.MasterdataMaintenance, session.ScannedContainer)) {
                                return;
                            }
                        }

                        switch (session.SelectedContainerType) {

                            case ContainerType.Cylinder:
                                session.ScannedCylinder = containers[0] as Cylinder;

                                // In a testing transaction the chosen cylinder also becomes the
                                // container under test.
                                if (session.Transaction.Transaction == Transactions.Testing) {
                                    session.Testing.Container = session.ScannedCylinder;
                                }

                                // A pending temporary container opens the input view instead of
                                // the read-only cylinder view.
                                if (session.ScannedTemporaryContainer != null){
                                    Navigate("mdmInputCylinderDataView");
                                }else{
                                    Navigate("mdmShowCylinderDataView");
                                }
                                break;

                            case ContainerType.Bundle:
                                session.ScannedBundle = containers[0] as Bundle;
                                Navigate("mdmInputBundleDataView");
                                break;

                            case ContainerType.Generic:
                                session.ScannedGenericContainer = containers[0] as GenericContainer;
                                Navigate("mdmInputGenericDataView");
                                break;

                            case ContainerType.IceBin:
                                session.ScannedIceBin = containers[0] as IceBin;
                                Navigate("mdmInputIcebinDataView");
                                break;

                            case ContainerType.Pallet:
                                session.ScannedPallet = containers[0] as Pallet;
                                Navigate("mdmInputPalletDataView");
                                break;
                        }
                    }
                } catch (LegacyMappingException ex) {
                    BabelContext.Dialog.Show(StringUtil.FormatMessages(ex.Returns));
                } catch (ContainerLockedException ex) {
                    BabelContext.Dialog.Show(ex.Message);
                } catch {
                }
            }
        }

        /// <summary>
        /// An empty index disables OK, but SelectItem is still called with it.
        /// </summary>
        protected void IndexChanged(string index) {
            if (!index.Equals(string.Empty)) {
                view.OkEnabled = true;
            }
            else {
                view.OkEnabled = false;
            }

            view.SelectItem(index);
        }

        protected void ItemChecked(string index) {
            view.Index = index;
        }

        /// <summary>
        /// Intentionally empty: scans have no effect on this screen.
        /// </summary>
        protected override void BarcodeScanned(string barcode) {
        }
    }
}
