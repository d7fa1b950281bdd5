/*
 * Keeps an entity's item requirements as ItemRequirement objects, rebuilt from the requirement
 * messages every time the component's data source is set.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.EntityComponentSystem;

namespace Belsavel.OrderEntityComponentSystem
{
    public class ItemRequirementComponent : S8Component<ItemRequirementComponentMessage>
    {
        private List<ItemRequirement> _requirements = new List<ItemRequirement>();

        public List<ItemRequirement> Requirements { get { return _requirements; } }

        protected override void SetDataSource(ItemRequirementComponentMessage itemRequirementComponentMessage)
        {
            base.SetDataSource(itemRequirementComponentMessage);
            // Clearing first makes a new data source replace the old requirements rather than
            // append to them.
            _requirements.Clear();

            for (var i = 0; i < DataSource.requirements.Count; i += 1)
            {
                _requirements.Add(new ItemRequirement(DataSource.requirements[i]));
            }
        }
    }
}
