/*
 * Lets the user assign informational ("I") or error ("E") messages to the container currently
 * scanned in the session, and delete them, keeping the server and the local container object in
 * step. Perform wires the view and sets its labels, then shows the assigned messages through
 * InitData. The list of standard messages comes from the session in LoadMessagesFromServer, which
 * runs from TasksOnInitialization and after each change. Every assign or delete first runs a
 * SetContainerMessage workflow, and only if that is not aborted is container.Messages updated and
 * both combo boxes rebuilt. Combo entries are written as "type - text" and parsed back by
 * GetMessageFromSelection.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating;
using Vallalor.Babel.View;
using Vallalor.Babel.Workflow;
using Vallalor.Babel.Workflow.Command;
using Vallalor.Babel.Workflow.Operation;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Util;
using Vallalor.Babel.View.MasterData;

namespace Vallalor.Babel.Action
{
    public class MdmContainerMessagesAction : AbstractAction
    {
        /// <summary>
        /// Length of the "type - " part in front of each combo entry: for a one-letter type such as
        /// "I", "I - " is exactly four characters, so Substring(4) leaves only the message text.
        /// </summary>
        private const int selectionTypePrefix = 4;

        private IMdmContainerMessagesView view;
        /// <summary>
        /// Scanned container chosen by InitData from session.SelectedContainerType; its Messages
        /// list is edited locally after each successful workflow.
        /// </summary>
        private IContainer container;
        /// <summary>
        /// Standard messages last returned by session.GetContainerMessages; may be null, and
        /// AssignStandardMessage looks up the selected entry in it.
        /// </summary>
        private List<ContainerMessage> availableMessages;

        public MdmContainerMessagesAction()
            : base()
        { }

        public override void Navigate(string nextView)
        {
            BabelContext.Navigator.Call(nextView);
        }

        public override void Perform(IBabelView view) 
        {
            // Requests TasksOnInitialization, which loads the standard messages; InitData clears
            // this flag again when no container is found.
            requiresTasksOnInitialization = true;
            this.view = view as IMdmContainerMessagesView;
            // Enter and Escape both leave the screen through CancelClicked.
            BabelContext.Navigator.EnterHandler = CancelClicked;
            BabelContext.Navigator.EscapeHandler = CancelClicked;

            // Handlers are attached only while none is set, so calling Perform again on the same
            // view does not subscribe them twice.
            if (this.view.AssignFreeTextMessageButtonClicked == null)
            {
                this.view.AssignFreeTextMessageButtonClicked += AssignFreeTextMessage;
                this.view.AssignStandardMessageButtonClicked += AssignStandardMessage;
                this.view.DeleteMessageButtonClicked += DeleteMessage;
            }

            this.view.AssignFreeTextMessageButtonText = manager.GetString("ASSIGN_FREE_TEXT_MESSAGE");
            this.view.AssignStandardMessageButtonText = manager.GetString("ASSIGN_STANDARD_MESSAGE");
            this.view.DeleteMessageButtonText = manager.GetString("DELETE");
            this.view.AssignMessageLabelText = manager.GetString("ASSIGN_MESSAGE");
            this.view.DeleteMessageLabelText = manager.GetString("DELETE_MESSAGE");
            this.view.ExpiryDateLabelText = manager.GetString("EXPIRY_DATE");
            this.view.MessageTypeLabelText = manager.GetString("MESSAGE_TYPE");

            // Shows the assigned messages without a server call; the standard messages are loaded
            // through TasksOnInitialization.
            InitData(false);

            this.view.SetInputFocus();
            this.view.Show();
        }

        protected override void TasksOnInitialization()
        {
            LoadMessagesFromServer();
        }

        private void InitData(bool loadMessagesFromServer)
        {
            // Reset first so that a type with no case here, such as ContainerType.None, ends in
            // the null branch below.
            container = null;
            switch (session.SelectedContainerType)
            {
                case ContainerType.Bundle:
                    container = session.ScannedBundle;
                    break;
                case ContainerType.Cylinder:
                    container = session.ScannedCylinder;
                    break;
                case ContainerType.IceBin:
                    container = session.ScannedIceBin;
                    break;
                case ContainerType.Pallet:
                    container = session.ScannedPallet;
                    break;
                case ContainerType.Generic:
                    container = session.ScannedGenericContainer;
                    break;
            }
            // Without a container there is nothing to edit, so the initialization task is
            // cancelled and the navigator goes back one step.
            if (container == null)
            {
                requiresTasksOnInitialization = false;
                BabelContext.Navigator.HistoryStepBack();
                return;
            }

            view.ClearAssignedMessagesComboBox();
            // The type combo is filled with "I" and "E" only when no type is selected, so a type
            // the user picked survives the refresh after each change; "I" is the default.
            if (view.MessageType.Equals(string.Empty))
            {
                view.ClearMessageTypeComboBox();
                view.AddMessageType("I");
                view.AddMessageType("E");
                view.MessageType = "I";
            }
            // Each assigned message is listed as "type - text", and the first becomes the delete
            // selection when none is set; with messages "I - Tara" and "E - Leak", "I - Tara" is
            // preselected.
            foreach (ContainerMessage msg in container.Messages)
            {
                view.AddAssignedMessage(msg.MessageType + " - " + msg.MessageText);
                if (view.DeleteMessage == string.Empty)
                    view.DeleteMessage = msg.MessageType + " - " + msg.MessageText;
            }

            if (loadMessagesFromServer)
                LoadMessagesFromServer();
        }

        private void LoadMessagesFromServer()
        {
            // The current selection is kept before the combo is cleared, so it can be written back
            // once the list is rebuilt.
            String tmpStandardMessage = view.StandardMessage;
            view.ClearStandardMessagesComboBox();
            availableMessages = session.GetContainerMessages();
            // A null result leaves the combo empty and availableMessages null.
            if (availableMessages != null)
            {
                foreach (ContainerMessage msg in availableMessages)
                {
                    view.AddStandardMessage(msg.MessageType + " - " + msg.MessageText);
                    // With no earlier selection, the first server message is preselected.
                    if (view.StandardMessage == string.Empty && tmpStandardMessage.Equals(string.Empty))
                        view.StandardMessage = msg.MessageType + " - " + msg.MessageText;
                }
            }
            // A non-empty earlier selection is written back to the view after the rebuild.
            if (!tmpStandardMessage.Equals(string.Empty))
                view.StandardMessage = tmpStandardMessage;
        }

        private void AssignFreeTextMessage()
        {
            // ConvertExpirydate runs first and may rewrite the date field; an empty free text
            // makes the button do nothing, while an empty type shows the error below.
            if (ConvertExpirydate() && !view.FreeTextMessage.Equals(string.Empty))
            {
                ContainerMessage msg = new ContainerMessage();
                if (view.MessageType.Equals(string.Empty) || view.FreeTextMessage.Equals(string.Empty))
                {
                    BabelContext.Dialog.Show(manager.GetString("ERROR_MISSING_MESSAGE_TEXT_TYPE"));
                    return;
                }
                else
                {
                    msg.ContainerId = container.ContainerId;
                    msg.MessageText = view.FreeTextMessage;
                    msg.MessageType = view.MessageType;
                    msg.ExpiryDate = view.ExpiryDate;
                }

                SetContainerMessageOperation operation = new SetContainerMessageOperation();
                // The false flag is used for assigning; DeleteMessage passes true to the same
                // constructor.
                SetContainerMessage workFlow = new SetContainerMessage(operation, msg, false);
                IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(workFlow);
                try
                {
                    controller.Process();
                }
                catch (ActionAbortedException)
                {
                    // An aborted workflow leaves the local container and the view unchanged.
                    return;
                }

                // Only after the workflow succeeds is the message merged into the container and
                // both lists rebuilt, including a fresh server load.
                Add2ContainerObject(msg);
                InitData(true);
            }
        }

        private void AssignStandardMessage()
        {
            if (ConvertExpirydate() && !view.StandardMessage.Equals(string.Empty))
            {
                // The returned object is the entry in availableMessages itself, so setting its
                // expiry date and container id changes that list entry, and the same instance is
                // added to container.Messages; no match does nothing.
                ContainerMessage msg = GetMessageFromSelection(view.StandardMessage, availableMessages);
                if (msg != null)
                {
                    msg.ExpiryDate = view.ExpiryDate;

                    SetContainerMessageOperation operation = new SetContainerMessageOperation();
                    SetContainerMessage workFlow = new SetContainerMessage(operation, msg, false);
                    IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(workFlow);
                    try
                    {
                        controller.Process();
                    }
                    catch (ActionAbortedException)
                    {
                        return;
                    }

                    Add2ContainerObject(msg);
                    InitData(true);
                }
            }
        }

        private void DeleteMessage()
        {
            if (!view.DeleteMessage.Equals(string.Empty))
            {
                // The selection is looked up among the container's own messages, not the server
                // list.
                ContainerMessage delMsg = GetMessageFromSelection(view.DeleteMessage, container.Messages);
                if (delMsg != null)
                {
                    SetContainerMessageOperation operation = new SetContainerMessageOperation();
                    SetContainerMessage workFlow = new SetContainerMessage(operation, delMsg, true);
                    IWorkflowController controller = BabelContext.WorkFlowControllerFactory.GetWorkflowController(workFlow);
                    try
                    {
                        controller.Process();
                    }
                    catch (ActionAbortedException)
                    {
                        return;
                    }

                    //Container-Objekt bearbeiten
                    foreach (ContainerMessage msg in container.Messages)
                    {
                        if (msg.MessageNumber.Equals(delMsg.MessageNumber))
                        {
                            // Removal by MessageNumber is followed at once by break, since
                            // continuing a foreach over a List after changing it throws
                            // InvalidOperationException.
                            container.Messages.Remove(msg);
                            break;
                        }
                    }

                    InitData(true);
                }
            }
        }

        private ContainerMessage GetMessageFromSelection(string selection, List<ContainerMessage> messages)
        {
            string messageType = string.Empty;
            ContainerMessage message = null;

            // Anything not starting with "E" is treated as "I"; "E - Leak" gives type "E" and,
            // after the four-character prefix is cut, text "Leak".
            if (selection.StartsWith("E"))
                messageType = "E";
            else
                messageType = "I";
            selection = selection.Substring(selectionTypePrefix);
            foreach (ContainerMessage msg in messages)
            {
                // The first message with equal type and text is returned, stamped with the current
                // container's id; null is returned when none matches.
                if (msg.MessageType.Equals(messageType) && msg.MessageText.Equals(selection))
                {
                    message = msg;
                    message.ContainerId = container.ContainerId;
                    break;
                }
            }
            return message;
        }

        private bool ConvertExpirydate()
        {
            // An empty date is accepted unchanged; otherwise the field is replaced by the
            // StringUtil.ConvertDate result, and any exception there shows WRONG_DATE_FORMAT and
            // returns false so the caller does nothing.
            if (!view.ExpiryDate.Equals(string.Empty))
            {
                try
                {
                    view.ExpiryDate = StringUtil.ConvertDate(view.ExpiryDate);
                }
                catch
                {
                    BabelContext.Dialog.Show(manager.GetString("WRONG_DATE_FORMAT"));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Hängt eine neue Message an das Container-Objekt
        /// </summary>
        /// <param name="msg"></param>
        private void Add2ContainerObject(ContainerMessage msg)
        {
            // A message with the same MessageNumber is replaced rather than duplicated; otherwise
            // the message is appended.
            ContainerMessage older = null;
            foreach (ContainerMessage containerMsg in container.Messages)
            {
                if (containerMsg.MessageNumber.Equals(msg.MessageNumber))
                {
                    older = containerMsg;
                    break;
                }
            }
            if (older != null)
                container.Messages.Remove(older);
            container.Messages.Add(msg);
        }
    }
}
