/*
 * Turns a scanned barcode into the session's scanned-object fields. Operate clears every scanned
 * field, formats the barcode and stores it in the session, then looks up containers. Lookup
 * exceptions are only recorded at first, so a barcode that also matches a product can still be
 * taken as an untracked mass product. After that, the recorded failures are rethrown. A found
 * container is placed in the field for the requested ContainerType, or WrongContainerTypeException
 * is thrown when the first match is of another class.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Printing;
using Vallalor.Babel.Process;
using Vallalor.Babel.Session;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Workflow.Helper;
using Vallalor.Babel.Printing.Printer;
using Vallalor.Babel.Printing.Layout;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Util;
using Vallalor.Babel.BO.Util;


namespace Vallalor.Babel.Workflow.Operation
{
    public class ContainerScannedOperation : Common.IOperation, Action.Operation.IWorkflowOperation
    {
        private BabelSession session = BabelSession.Instance;
        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public void Operate(string barcode, ContainerType type, String activeFlag, bool scanForContainerOnly, bool allowTrackedUntracked, bool getLastMovement)
        {
            // Clearing first means a failed scan leaves no object from an earlier scan in the
            // session for callers to read.
            session.ScannedContainer = null;
            session.ScannedBundle = null;
            session.ScannedCylinder = null;
            session.ScannedGenericContainer = null;
            session.ScannedIceBin = null;
            session.ScannedPallet = null;
            session.ScannedUntracked = null;
            session.ScannedTemporaryContainer = null;

            string unformattedBarcode = barcode;
            // The formatted barcode drives the container lookup and is kept in session.Barcode;
            // the product lookup below uses the raw input.
            barcode = session.Barcode = session.BarcodeFormatter.GetFormattedBarcode(barcode);
            bool containerLockedException = false;
            bool noContainerFoundException = false;
            bool legacyMappingException = false;
            ContainerLockedException cle = null;
            LegacyMappingException lme = null;

            // An empty formatted barcode fails at once, before any lookup.
            if (barcode.Equals(string.Empty))
            {
                throw new EmptyBarcodeException();
            }

            List<IContainer> containerList = new List<IContainer>();
            try
            {
                // Offline scans fall back to the offline container store when the normal lookup
                // finds nothing. A normal lookup stores a match in ScannedContainer only when
                // exactly one is found, and a fallback that yields null throws a
                // NoContainerFoundException that the outer handler catches.
                if (type == ContainerType.Offline)
                {
                    try
                    {
                        containerList = session.GetContainer(barcode, string.Empty,activeFlag, false);
                        if (containerList.Count == 1)
                        {
                            session.ScannedContainer = containerList[0];
                        }
                    }
                    catch (NoContainerFoundException)
                    {
                        session.ScannedContainer = ContainerCreator.GetContainer(session.GetOfflineContainer(barcode));

                        if (session.ScannedContainer == null)
                        {
                            throw new NoContainerFoundException();
                        }
                        containerList.Add(session.ScannedContainer);
                    }
                }
                else
                {
                    // getLastMovement is passed only on this path; the offline lookup always
                    // passes false.
                    containerList = session.GetContainer(barcode, string.Empty,activeFlag, getLastMovement);
                }
            }
            catch (ContainerLockedException l)
            {
                // Lookup failures are kept rather than thrown so the product check can run first;
                // WasConnectionErrorException is rethrown at once.
                cle = l;
                containerLockedException = true;
            }
            catch (NoContainerFoundException)
            {
                noContainerFoundException = true;
            }
            catch (LegacyMappingException l2)
            {
                lme = l2;
                legacyMappingException = true;
            }
            catch (WasConnectionErrorException)
            {
                throw;
            }

            // A locked container skips the product check, so its lock error is always reported;
            // scanForContainerOnly skips the check too.
            if (!scanForContainerOnly && !containerLockedException)
            {
                // look for untracked/pg
                Product product = session.GetProduct(unformattedBarcode);
                // Whether the product counts as untracked depends on its flags,
                // allowTrackedUntracked and the ALLOW_UNTRACKED_TRACKED_EMPTY parameter.
                if ((product != null) && (product.IsMassproduct || product.IsIceBinContent || (product.IsTracked && allowTrackedUntracked)
                    && (session.User.ParameterActive("ALLOW_UNTRACKED_TRACKED_EMPTY") ||
                     !session.User.GetParameterValue("ALLOW_UNTRACKED_TRACKED_EMPTY").Equals(string.Empty) && product.IsCustomerOwned)))
                {

                    // When a container also matched or is locked, BARCODE_SCAN_HANDLING decides:
                    // an empty value or "A" asks the user to pick container or product, and
                    // choosing Product ends the scan with an untracked item.
                    if (containerList.Count > 0 || containerLockedException)
                    {
                        if (session.User.GetParameterValue("BARCODE_SCAN_HANDLING").Equals("A") || session.User.GetParameterValue("BARCODE_SCAN_HANDLING").Equals(string.Empty))
                        {

                            BabelDialogResult res = BabelContext.Dialog.Show(manager.GetString("DIALOG_BARCODE_TYPE_SELECTION"), string.Empty, BabelMessageBoxButtons.ContainerProduct);

                            switch (res)
                            {
                                case BabelDialogResult.Product:
                                    {
                                        session.ScannedUntracked = new MassProduct(product);
                                        return;
                                    }

                                default:
                                    {

                                        break;
                                    }
                            }
                        }
                        else
                        {
                            if (session.User.GetParameterValue("BARCODE_SCAN_HANDLING").Equals("M"))
                            {
                                session.ScannedUntracked = new MassProduct(product);
                            }
                        }


                    }
                    else
                    {
                        // A product with no container match is taken as untracked at once, and any
                        // recorded NoContainerFoundException is dropped.
                        session.ScannedUntracked = new MassProduct(product);
                        return;
                    }
                }
            }
            // The recorded failures are raised in this order: lock, legacy mapping, no container;
            // the lock and legacy cases show a dialog first.
            if (containerLockedException)
            {
                BabelContext.Dialog.Show(cle.Message);
                throw cle;
            }

            if (legacyMappingException)
            {
                BabelContext.Dialog.Show(StringUtil.FormatMessages(lme.Returns));
                throw new LegacyMappingException();
            }

            if (noContainerFoundException)
            {
                if (type == ContainerType.Offline)
                {
                    // For offline scans, a nine-character barcode that parses as an int is
                    // reported as a wrong format: "123456789" throws InvalidBarcodeException,
                    // while "AB1234567" fails parsing, the FormatException is swallowed and
                    // NoContainerFoundException follows.
                    if (barcode.Length.Equals(9))
                    {
                        try
                        {
                            int checkMatNumber = Int32.Parse(barcode);
                            string message = string.Format(manager.GetString("WRONG_BARCODE_FORMAT"), barcode);
                            throw new InvalidBarcodeException(message);
                        }
                        catch (FormatException)
                        {
                        }
                    }
                }
                throw new NoContainerFoundException();
            }

            // Covers a lookup that threw nothing but returned a null or empty list.
            if (containerList == null || containerList.Count == 0)
            {
                throw new NoContainerFoundException();
            }

            // Offline scans stop here; ScannedContainer was set above only for a single match or a
            // fallback container.
            if (type == ContainerType.Offline)
            {
                return;
            }
            else if (type == ContainerType.None)
            {
                // With no type requested, the first match is taken whatever its class.
                session.ScannedContainer = containerList[0];
            }
            else
            {
                // The name is read before the switch so the exception can report the container
                // that did not fit.
                string barcodeString = containerList[0].GetNameString();
                switch (type)
                {
                    // Only the first match is checked against the requested class; a fitting match
                    // sets its own field and returns, and anything else falls through to the
                    // exception.
                    case ContainerType.Bundle:
                        if (containerList[0] is Bundle)
                        {
                            session.ScannedBundle = containerList[0] as Bundle;
                            return;
                        }
                        break;
                    case ContainerType.Cylinder:
                        if (containerList[0] is Cylinder)
                        {
                            session.ScannedCylinder = containerList[0] as Cylinder;
                            return;
                        }
                        break;
                    case ContainerType.Generic:
                        if (containerList[0] is GenericContainer)
                        {
                            session.ScannedGenericContainer = containerList[0] as GenericContainer;
                            return;
                        }
                        break;
                    case ContainerType.IceBin:
                        if (containerList[0] is IceBin)
                        {
                            session.ScannedIceBin = containerList[0] as IceBin;
                            return;
                        }
                        break;
                    case ContainerType.Pallet:
                        if (containerList[0] is Pallet)
                        {
                            session.ScannedPallet = containerList[0] as Pallet;
                            return;
                        }
                        break;
                    default:
                        break;
                }
                throw new WrongContainerTypeException(barcodeString);
            }
        }
    }
}
