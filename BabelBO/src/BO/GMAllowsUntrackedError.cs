using Vallalor.Babel.Interface;
using Vallalor.Babel.BabelAppContext;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Result of checking an untracked product against a goods movement, with the text that
    /// explains a refusal to the user.
    /// </summary>
    public class GMAllowsUntrackedError
    {
        private gmAllowsUntrackedError error;

        private IBabelResourceManager manager = BabelContext.BabelResourceManager;

        public GMAllowsUntrackedError(gmAllowsUntrackedError error)
        {
            this.error = error;
        }

        /// <summary>
        /// True when the movement accepts the untracked product.
        /// </summary>
        public bool IsNone
        {
            get { return this.error.Equals(gmAllowsUntrackedError.none); }
        }

        /// <summary>
        /// Empty when the product is accepted.
        /// </summary>
        public string ErrorText
        {
            get
            {
                switch (this.error)
                {
                    case gmAllowsUntrackedError.incompatibleProduct:
                        return this.manager.GetString("GM_INCOMPATIBLE_PRODUCT");
                    case gmAllowsUntrackedError.tracked:
                        return this.manager.GetString("GM_PRODUCT_TRACKED");
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
