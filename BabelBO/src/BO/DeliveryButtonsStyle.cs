namespace Vallalor.Babel.BO
{
    /// <summary>
    /// This class holds information about the color of the delivery header buttons.
    /// </summary>
    public class DeliveryButtonsStyle
    {
        /// <summary>
        /// Plain holder with no checks. Each of the four button colours is set on its own and keeps
        /// the default DeliveryButtonColor value until it is assigned.
        /// </summary>
        private DeliveryButtonColor deliverButtonColor;
        private DeliveryButtonColor returnButtonColor;
        private DeliveryButtonColor claimButtonColor;
        private DeliveryButtonColor serviceButtonColor;


        /// <summary>
        /// Represents the colour of the on-the-spot delivery button of the header part in the delivery screen.
        /// </summary>
        public DeliveryButtonColor DeliverButtonColor
        {
            get { return deliverButtonColor; }
            set { deliverButtonColor = value; }
        }

        /// <summary>
        /// Represents the colour of the return button of the header part in the delivery screen.
        /// </summary>
        public DeliveryButtonColor ReturnButtonColor
        {
            get { return returnButtonColor; }
            set { returnButtonColor = value; }
        }


        /// <summary>
        /// Represents the colour of the claim button of the header part in the delivery screen.
        /// </summary>
        public DeliveryButtonColor ClaimButtonColor
        {
            get { return claimButtonColor; }
            set { claimButtonColor = value; }
        }

        /// <summary>
        /// Represents the colour of the service button of the header part in the delivery screen.
        /// </summary>
        public DeliveryButtonColor ServiceButtonColor
        {
            get { return serviceButtonColor; }
            set { serviceButtonColor = value; }
        }

    }
}
