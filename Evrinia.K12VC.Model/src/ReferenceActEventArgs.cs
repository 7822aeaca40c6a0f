/*
 * Carries a root entity and a lesson together for event handlers, with a shallow Clone and a
 * readable text form.
 */
using System;

namespace Evrinia.K12VC.Model
{
    public class ReferenceActEventArgs : EventArgs
    {
        IRootEntity _CurrentEntity;
        public IRootEntity CurrentEntity
        {
            get { return _CurrentEntity; }
            set { _CurrentEntity = value; }
        }
        EnVCLessonAct _CurrentAct;
        public EnVCLessonAct CurrentAct
        {
            get { return _CurrentAct; }
            set { _CurrentAct = value; }
        }
        public new ReferenceActEventArgs Clone()
        {
            return MemberwiseClone() as ReferenceActEventArgs;
        }
        public override string ToString()
        {
            // Each part prints null when unset; otherwise the entity shows as its runtime type
            // name and AutoId, so a type Foo with AutoId 7 gives Foo.7.
            return "CurrentEntity: " + (CurrentEntity == null ? "null" : CurrentEntity.GetType().Name + "." + CurrentEntity.AutoId) +
                " CurrentAct: " + (CurrentAct == null ? "null" : CurrentAct.AutoId.ToString());
        }
    }
}
