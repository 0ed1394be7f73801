using System.Management.Automation;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// This class provides property sub-setting logic
    /// </summary>
    public abstract class PropertyFilteringGetCmdletBase<T> : CommonGetCmdletBase<T> where T : class
    {
        #region Constructors

        protected PropertyFilteringGetCmdletBase(IConstants constants)
            : base(constants)
        {
        }

        #endregion

        #region Parameters

        #region Property

        /// <summary>
        /// Gets or sets an array of properties that will be retrieved.
        /// </summary>
        [Parameter]
        public string[] Property { get; set; }

        #endregion // Property

        #endregion // Parameters

        #region Overrides

        /// <summary>
        /// Returns the user's Property list; when Property is not given it returns null, and all
        /// properties are fetched.
        /// </summary>
        protected override string[] SubsetOfProperties()
        {
            return Property;
        }

        #endregion
    }
}
