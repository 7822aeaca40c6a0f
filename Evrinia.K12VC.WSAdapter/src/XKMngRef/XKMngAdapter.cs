#pragma warning disable 1591

namespace Evrinia.K12VC.WSAdapter.XKMngRef {
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void GroupListCompletedEventHandler(object sender, GroupListCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void LessonListCompletedEventHandler(object sender, LessonListCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void ListStudentLessonCompletedEventHandler(object sender, ListStudentLessonCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void GroupAddCompletedEventHandler(object sender, GroupAddCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void GroupDeleteCompletedEventHandler(object sender, GroupDeleteCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void GroupModifyCompletedEventHandler(object sender, GroupModifyCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void SetGroupStudentCompletedEventHandler(object sender, SetGroupStudentCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void LessonAddCompletedEventHandler(object sender, LessonAddCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void LessonDeleteCompletedEventHandler(object sender, LessonDeleteCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void LessonModifyCompletedEventHandler(object sender, LessonModifyCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    public delegate void ListStudentByGroupCompletedEventHandler(object sender, ListStudentByGroupCompletedEventArgs e);
}

#pragma warning restore 1591

namespace Evrinia.K12VC.WSAdapter {
    using System;
    using System.Collections.Generic;
    using TorsaRen.Extend;
    using TorsaRen.Framework.WSModelConvert;
    using WSAdapterImpl = Evrinia.K12Ssm.WSAdapter.WSAdapterImpl;

    using EnVCSolution = Evrinia.K12VC.Model.EnVCSolution;
    using EnXK_Group = Evrinia.K12VC.Model.EnXK_Group;
    using EnXK_Lesson = Evrinia.K12VC.Model.EnXK_Lesson;
    using EnXK_Student = Evrinia.K12VC.Model.EnXK_Student;
    using EnXK_StudentLesson = Evrinia.K12VC.Model.EnXK_StudentLesson;

    public class XKMngAdapter {
        private WSAdapterImpl ThisModule = null;
        private XKMngRef.XKMngSvc _Svc = null;

        private IWSModelConverter LocalRemote { get; set; }

        #region  Constructors

        internal XKMngAdapter(WSAdapterImpl thisModule) {
            this.ThisModule = thisModule;
            LocalRemote = new WSModelConverterImpl();
        }

        #endregion

        #region  Privates

        private XKMngRef.XKMngSvc GetSvc() {
            if( _Svc == null ){
                _Svc = new XKMngRef.XKMngSvc();
                this.ThisModule.SetUriAndCookies(_Svc);
            }
            return _Svc;
        }

        #endregion

        #region  ModulePublic

        /// <summary>
        /// 获取班级列表
        /// </summary>
        /// <param name="solution"></param>
        /// <returns></returns>
        public IList<EnXK_Group> GroupList(EnVCSolution solution) {
            var svc = GetSvc();
            var ret = svc.GroupList(solution.AutoId);
            var ret2 = LocalRemote.ToList<XKMngRef.EnXK_Group, EnXK_Group>(ret);
            return ret2;
        }

        /// <summary>
        /// 获取课程列表
        /// </summary>
        /// <param name="solution"></param>
        /// <returns></returns>
        public IList<EnXK_Lesson> LessonList(EnVCSolution solution) {
            var svc = GetSvc();
            var ret = svc.LessonList(solution.AutoId);
            var ret2 = LocalRemote.ToList<XKMngRef.EnXK_Lesson, EnXK_Lesson>(ret);
            return ret2;
        }

        /// <summary>
        /// 获取选课排班列表
        /// </summary>
        /// <param name="solution"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        public IList<EnXK_StudentLesson> ListStudentLesson(EnVCSolution solution, EnXK_Group group) {
            var svc = GetSvc();
            var ret = svc.ListStudentLesson(solution.AutoId, group.AutoId);
            var ret2 = LocalRemote.ToList<XKMngRef.EnXK_StudentLesson, EnXK_StudentLesson>(ret);
            return ret2;
        }

        /// <summary>
        /// 增加班级
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public KeyText<EnXK_Group> GroupAdd(EnXK_Group value) {
            var svc = GetSvc();
            var rv = LocalRemote.Convert<EnXK_Group, XKMngRef.EnXK_Group>(value);
            XKMngRef.KeyTextOfEnXK_Group ret = svc.GroupAdd(rv);
            var ret2 = LocalRemote.Convert<XKMngRef.KeyTextOfEnXK_Group, KeyText<EnXK_Group>>(ret);
            return ret2;
        }

        /// <summary>
        /// 删除班级
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public KeyText<bool> GroupDelete(EnXK_Group value) {
            var svc = GetSvc();
            var rv = LocalRemote.Convert<EnXK_Group, XKMngRef.EnXK_Group>(value);
            XKMngRef.KeyTextOfBoolean ret = svc.GroupDelete(rv);
            var ret2 = LocalRemote.Convert<XKMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
            return ret2;
        }

        /// <summary>
        /// 更改班级
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public KeyText<bool> GroupModify(EnXK_Group value) {
            var svc = GetSvc();
            var rv = LocalRemote.Convert<EnXK_Group, XKMngRef.EnXK_Group>(value);
            XKMngRef.KeyTextOfBoolean ret = svc.GroupModify(rv);
            var ret2 = LocalRemote.Convert<XKMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
            return ret2;
        }

        /// <summary>
        /// 为班级批量增加学生
        /// </summary>
        /// <param name="group"></param>
        /// <param name="studentList"></param>
        /// <param name="isAppend"></param>
        /// <returns></returns>
        public KeyText<bool> SetGroupStudent(EnXK_Group group, IList<EnXK_Student> studentList, bool isAppend) {
            var svc = GetSvc();
            var rg = LocalRemote.Convert<EnXK_Group, XKMngRef.EnXK_Group>(group);
            var rs = LocalRemote.ToArray<EnXK_Student, XKMngRef.EnXK_Student>(studentList);
            var ret = svc.SetGroupStudent(rg, rs, isAppend);
            var ret2 = LocalRemote.Convert<XKMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
            return ret2;
        }


        /// <summary>
        /// 增加课程
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public KeyText<EnXK_Lesson> LessonAdd(EnXK_Lesson value) {
            var svc = GetSvc();
            var rv = LocalRemote.Convert<EnXK_Lesson, XKMngRef.EnXK_Lesson>(value);
            XKMngRef.KeyTextOfEnXK_Lesson ret = svc.LessonAdd(rv);
            var ret2 = LocalRemote.Convert<XKMngRef.KeyTextOfEnXK_Lesson, KeyText<EnXK_Lesson>>(ret);
            return ret2;
        }

        /// <summary>
        /// 删除课程
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public KeyText<bool> LessonDelete(EnXK_Lesson value) {
            var svc = GetSvc();
            var rv = LocalRemote.Convert<EnXK_Lesson, XKMngRef.EnXK_Lesson>(value);
            XKMngRef.KeyTextOfBoolean ret = svc.LessonDelete(rv);
            var ret2 = LocalRemote.Convert<XKMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
            return ret2;
        }

        /// <summary>
        /// 更改课程
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public KeyText<bool> LessonModify(EnXK_Lesson value) {
            var svc = GetSvc();
            var rv = LocalRemote.Convert<EnXK_Lesson, XKMngRef.EnXK_Lesson>(value);
            XKMngRef.KeyTextOfBoolean ret = svc.LessonModify(rv);
            var ret2 = LocalRemote.Convert<XKMngRef.KeyTextOfBoolean, KeyText<bool>>(ret);
            return ret2;
        }

        /// <summary>
        /// 获取班级下的学生列表
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public IList<EnXK_Student> ListStudentByGroup(EnXK_Group group) {
            var svc = GetSvc();
            var rv = LocalRemote.Convert<EnXK_Group, XKMngRef.EnXK_Group>(group);
            var ret = svc.ListStudentByGroup(rv);
            var ret2 = LocalRemote.ToList<XKMngRef.EnXK_Student, EnXK_Student>(ret);
            return ret2;
        }

        #endregion
    }
}
