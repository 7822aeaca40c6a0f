/*
 * Pairs a group entity with the schedules of the member entities listed under it.
 */
using System.Collections.Generic;

namespace Evrinia.K12VC.Model.WebPublish
{
    public class GroupSchedule<T> where T : IRootEntity
    {
        public EnVCGroupOfRule GroupEntity { get; set; }
        public IList<EntitySchedule<T>> MemberList { get; set; }
    }
}
