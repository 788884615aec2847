namespace Vallalor.Babel.BO.Util
{
    using System.Collections.Generic;
    using System.Collections;

    /// <summary>
    /// Util-class, which contains a list of containers which do not have corresponding analysis characteristics. 
    /// </summary>
    public class ContainerItemMapping
    {
        /// <summary>
        /// true, if extra load Containers shoudl be processed afterwards, false if not
        /// </summary>
        public bool HasExtraLoad
        {
            // False until AddExtraLoad has been called at least once; Add does not affect it.
            get
            {
                return extraLoadContainer.Count > 0;
            }
        }

        /// <summary>
        /// Returns a List of Container with new AnalysisCharacteristic
        /// </summary>
        public List<IContainer> ExtraLoad
        {
            get
            {
                // The live list is returned, so callers that add or clear entries change this
                // mapping's state.
                return extraLoadContainer;
            }
        }

        /// <summary>
        /// Stores the Container to AnalysisCharacteristic Mappings. Return value of type Hashtable.
        /// </summary>
        public Hashtable Mapping
        {
            get
            {
                return mapping;
            }
            set
            {
                mapping = value;
            }
        }

        /// <summary>
        /// Adds a Container to the List of Containers with a corresponding AnalysisCharacteristic
        /// </summary>
        /// <param name="container"></param>
        public void Add(IContainer container, IItem item)
        {
            // Hashtable.Add throws if the same container is added twice; containers are the keys
            // and items the values.
            mapping.Add(container, item);
        }

        /// <summary>
        /// Adds a Container to the List of Containers with new AnalysisCharacteristics.
        /// </summary>
        /// <param name="container"></param>
        public void AddExtraLoad(IContainer container)
        {
            extraLoadContainer.Add(container);
        }

        private List<IContainer> extraLoadContainer = new List<IContainer>();

        /// <summary>
        /// Hashtable, which contains the Container to AnalysisCharacteristic Mappings.
        /// </summary>
        private Hashtable mapping = new Hashtable();
    }
}
