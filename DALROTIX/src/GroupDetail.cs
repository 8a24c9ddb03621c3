namespace DALROTIX
{
    namespace Quick
    {

        /// <summary>
        /// A class to contain subitmes of a group
        /// </summary>
        public class GroupDetail
        {
            public GroupDetail()
            {
            }
            /// <summary>
            /// Copies quantity and unit. The item is rebuilt from its full name only, so ListID is
            /// not carried over. Throws if source.ItemRef is null.
            /// </summary>
            public GroupDetail(GroupDetail source)
            {
                this.Quantity = source.Quantity;
                this.UnitOfMeasure = source.UnitOfMeasure;
                this.ItemRef = new FullNameListID(source.ItemRef.FullName);
            }
            /// <summary>
            /// The name of the item.
            /// </summary>
            /// <value>Set the name.</value>
            public FullNameListID ItemRef { get; set; }
            public double Quantity { get; set; }
            public string UnitOfMeasure { get; set; }

        }

    }

}
