using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.EntityComponentSystem;

namespace Belsavel.OrderEntityComponentSystem
{
    /// <summary>
    /// Wraps each requirement message in an ItemRequirement so fulfillment can be tracked per item.
    /// </summary>
    public class ItemRequirementComponent : S8Component<ItemRequirementComponentMessage>
    {
        private List<ItemRequirement> _requirements = new List<ItemRequirement>();

        public List<ItemRequirement> Requirements { get { return _requirements; } }

        /// <summary>
        /// Each call appends wrappers to the existing list without clearing it, so setting the data
        /// source twice duplicates every requirement.
        /// </summary>
        protected override void SetDataSource(ItemRequirementComponentMessage itemRequirementComponentMessage)
        {
            base.SetDataSource(itemRequirementComponentMessage);

            for (var i = 0; i < DataSource.requirements.Count; i += 1)
            {
                _requirements.Add(new ItemRequirement(DataSource.requirements[i]));
            }
        }
    }
}
