/*
 * Holds one directed link of a given kind between two entity identifiers, and Clone returns a copy
 * whose endpoints are cloned too.
 */
using System;

namespace Evrinia.K12VC.Model
{
    [Serializable]
    public class EntityRelation
    {
        EntityRelationKind _kind;
        public EntityRelationKind Kind
        {
            get { return _kind; }
            set { _kind = value; }
        }
        EntityIdf _from;
        public EntityIdf From
        {
            get { return _from; }
            set { _from = value; }
        }
        EntityIdf _to;
        public EntityIdf To
        {
            get { return _to; }
            set { _to = value; }
        }
        public EntityRelation Clone()
        {
            // Kind is assigned as is, while each endpoint goes through its own Clone, so a null
            // From or To stays null in the copy instead of throwing.
            EntityRelation er = new EntityRelation()
            {
                Kind = this.Kind,
                From = this.From == null ? null : this.From.Clone(),
                To = this.To == null ? null : this.To.Clone()
            };
            return er;
        }
    }
}
