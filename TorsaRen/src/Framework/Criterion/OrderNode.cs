/*
 * Serializable sort entry pairing a property name with a descending flag.
 */
using System;

namespace TorsaRen.Framework.Criterion
{
    [Serializable]
    public class OrderNode
    {
        public OrderNode()
        {
        }

        /// <summary>
        /// Chains to the two-argument constructor with isDesc false, so new OrderNode("Name")
        /// orders Name non-descending.
        /// </summary>
        public OrderNode(string orderProperty)
            : this(orderProperty, false)
        {
        }

        public OrderNode(string orderProperty, bool isDesc)
        {
            OrderProperty = orderProperty;
            IsDesc = isDesc;
        }

        public string OrderProperty { get; set; }

        public bool IsDesc { get; set; }
    }
}
