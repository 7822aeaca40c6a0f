/*
 * Turns schedule cells into display text for web timetables. BuildWebCell checks what a cell holds
 * in the order lesson, meeting, remark, and passes lessons and meetings to the matching BuildText
 * overload. Both overloads look up a VcViewConfigItem by the entity type being viewed. They use
 * its ViewPropertyKind for each kind of data to decide which names appear, in full or short form.
 * Names are joined by the separator that GetSplitOfPropertyStr returns for the given line break.
 * An unconfigured entity type throws, except in a classroom view of a meeting, which never reads
 * the configuration.
 */
using System;
using System.Linq;
using System.Text;
using Evrinia.K12VC.Model;

namespace Evrinia.K12VC.Model.WebPublish
{
    /// <summary>
    /// 用于由IViewAssistor 构建 规定视图数据
    /// </summary>
    public static class ViewBuilder
    {
        /// <summary>
        /// Appends parts in a fixed order: squad, subject, teacher, classroom, resource. A
        /// separator goes in only when the builder already holds text, so the result never starts
        /// with one. For each kind, the Name and ShortName tests read the same setting, so at most
        /// one of them appends. Example: with squad set to Name, subject to ShortName and teacher
        /// to Name, a cell with squads "3A", subject short name "Ma" and no teacher gives "3A" +
        /// split + "Ma".
        /// </summary>
        public static string BuildText(ViewLesson scheduleCell, Type scheduleEntityType, VcViewConfig viewCfg, string newLineStr)
        {
            // A null cell returns null before the configuration is read, so an unconfigured type
            // does not throw in that case.
            if (scheduleCell == null)
                return null;

            VcViewConfigItem config = viewCfg[scheduleEntityType];

            if (config == null)
                throw new Exception("不能处理的类型：" + scheduleEntityType.Name);

            string split = viewCfg.GetSplitOfPropertyStr(newLineStr);

            StringBuilder builder = new StringBuilder();

            if (config[ViewDataKind.Squad] == ViewPropertyKind.Name)
            {
                if (builder.Length > 0)
                    builder.Append(split);

                builder.Append(scheduleCell.SquadNames);
            }
            if (config[ViewDataKind.Squad] == ViewPropertyKind.ShortName)
            {
                if (builder.Length > 0)
                    builder.Append(split);

                // The short form falls back to the full squad names when no short names are set.
                builder.Append(string.IsNullOrEmpty(scheduleCell.SquadShortNames) ? scheduleCell.SquadNames : scheduleCell.SquadShortNames);
            }
            if (config[ViewDataKind.Subject] == ViewPropertyKind.Name)
            {
                if (builder.Length > 0)
                    builder.Append(split);

                //显示 SubjectNames 或 LesssonAlias
                if (scheduleCell.Value.CombinedKind == LessonCombinedKind.Selective && !string.IsNullOrEmpty(scheduleCell.LessonAlias))
                    builder.Append(scheduleCell.LessonAlias);
                else
                    builder.Append(scheduleCell.SubjectNames);
            }
            if (config[ViewDataKind.Subject] == ViewPropertyKind.ShortName)
            {
                if (builder.Length > 0)
                    builder.Append(split);

                // As in the Name case, a selective combined lesson with an alias shows the alias.
                // Otherwise short subject names fall back to the full names.
                if (scheduleCell.Value.CombinedKind == LessonCombinedKind.Selective && !string.IsNullOrEmpty(scheduleCell.LessonAlias))
                    builder.Append(scheduleCell.LessonAlias);
                else
                    builder.Append(string.IsNullOrEmpty(scheduleCell.SubjectShortNames) ? scheduleCell.SubjectNames : scheduleCell.SubjectShortNames);
            }
            // Teacher, classroom and resource parts are skipped when empty, so they never add a
            // separator of their own.
            if (config[ViewDataKind.Teacher] == ViewPropertyKind.Name)
            {
                if (!string.IsNullOrEmpty(scheduleCell.TeacherNames))
                {
                    if (builder.Length > 0)
                        builder.Append(split);
                    builder.Append(scheduleCell.TeacherNames);
                }
            }
            if (config[ViewDataKind.Teacher] == ViewPropertyKind.ShortName)
            {
                string str = string.IsNullOrEmpty(scheduleCell.TeacherNames) ? scheduleCell.TeacherNames : scheduleCell.TeacherNames;
                if (!string.IsNullOrEmpty(str))
                {
                    if (builder.Length > 0)
                        builder.Append(split);
                    builder.Append(str);
                }
            }
            if (config[ViewDataKind.Classroom] == ViewPropertyKind.Name)
            {
                if (!string.IsNullOrEmpty(scheduleCell.ClassroomNames))
                {
                    if (builder.Length > 0)
                        builder.Append(split);
                    builder.Append(scheduleCell.ClassroomNames);
                }
            }
            if (config[ViewDataKind.Classroom] == ViewPropertyKind.ShortName)
            {
                string str = string.IsNullOrEmpty(scheduleCell.ClassroomNames) ? scheduleCell.ClassroomNames : scheduleCell.ClassroomNames;
                if (!string.IsNullOrEmpty(str))
                {
                    if (builder.Length > 0)
                        builder.Append(split);
                    builder.Append(str);
                }
            }
            if (config[ViewDataKind.Resource] == ViewPropertyKind.Name)
            {
                if (!string.IsNullOrEmpty(scheduleCell.ResourceNames))
                {
                    if (builder.Length > 0)
                        builder.Append(split);
                    builder.Append(scheduleCell.ResourceNames);
                }
            }
            if (config[ViewDataKind.Resource] == ViewPropertyKind.ShortName)
            {
                string str = string.IsNullOrEmpty(scheduleCell.ResourceNames) ? scheduleCell.ResourceNames : scheduleCell.ResourceNames;
                if (!string.IsNullOrEmpty(str))
                {
                    if (builder.Length > 0)
                        builder.Append(split);
                    builder.Append(str);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Returns null for a null cell, or for one with no lesson, no meeting and no non-empty
        /// remark. When several are set, a lesson wins over a meeting and a meeting over a remark.
        /// </summary>
        public static ViewScheduleCellTxt BuildWebCell(ViewScheduleCell scheduleCell, Type entityType, VcViewConfig viewCfg, string lineSplit="\r\n")
        {
            if (scheduleCell == null)
                return null;
            else if (scheduleCell.Lesson != null)
            {
                ViewLesson lesson = scheduleCell.Lesson;
                ViewScheduleCellTxt view = new ViewScheduleCellTxt { Text = BuildText(lesson, entityType, viewCfg,lineSplit) };
                // Squad views focus on Subject1Id as a string; teacher and classroom views focus
                // on the squad names. Other entity types get text only, with no focus key or
                // tooltip.
                if (entityType == typeof(EnVCSquad))
                {
                    view.FousKey = lesson.Value.Subject1Id.ToString();
                    // A tooltip holding the lesson's ToString is added when the lesson spans more
                    // than one squad or the text is longer than 8 characters. For a single-squad
                    // lesson, a 9-character text gets one and an 8-character text does not.
                    if (lesson.Value.SquadCount > 1 || (view.Text != null && view.Text.Length > 8))
                        view.TipText = lesson.ToString();
                }
                if (entityType == typeof(EnVCTeacher))
                {
                    view.FousKey = lesson.SquadNames;
                    if (lesson.Value.SquadCount > 1 || (view.Text != null && view.Text.Length > 8))
                        view.TipText = lesson.ToString();
                }
                if (entityType == typeof(EnVCClassroom))
                {
                    view.FousKey = lesson.SquadNames;
                    if (lesson.Value.SquadCount > 1 || (view.Text != null && view.Text.Length > 8))
                        view.TipText = lesson.ToString();
                }

                return view;
            }
            else if (scheduleCell.Meeting != null)
                return new ViewScheduleCellTxt { Text = BuildText(scheduleCell.Meeting, entityType, viewCfg) };
            else if (!string.IsNullOrEmpty(scheduleCell.EstopRemark))
                return new ViewScheduleCellTxt { Text = scheduleCell.EstopRemark };
            else
                return null;
        }

        /// <summary>
        /// 构建会议信息
        /// </summary>
        /// <param name="viewMeeting"></param>
        /// <param name="entityType"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        internal static string BuildText(ViewMeeting viewMeeting, Type entityType, VcViewConfig config)
        {
            // Classroom views show only the meeting name and return before the configuration
            // lookup, so this path needs no classroom entry.
            if (entityType == typeof(EnVCClassroom))
                return viewMeeting.MeetingName;

            VcViewConfigItem item = config[entityType];

            if (item == null)
                throw new Exception("不能处理的类型：" + entityType);

            // Always asks for the "\r\n" separator, so the lineSplit passed to BuildWebCell does
            // not reach meeting text.
            string lineSplit = config.GetSplitOfPropertyStr("\r\n");

            string attachment;
            // Only the classroom setting matters for meetings. An empty attachment adds nothing,
            // because concatenating null leaves MeetingName unchanged. Example: meeting "Staff" in
            // room "R101" gives "Staff" + separator + "R101".
            if (item[ViewDataKind.Classroom] == ViewPropertyKind.Name)
            {
                attachment = viewMeeting.ClassroomName;
                return viewMeeting.MeetingName + (string.IsNullOrEmpty(attachment) ? null : lineSplit + attachment);
            }
            else if (item[ViewDataKind.Classroom] == ViewPropertyKind.ShortName)
            {
                // The short form falls back to the full classroom name when the short name is
                // empty.
                attachment = string.IsNullOrEmpty(viewMeeting.ClassroomShortName) ? viewMeeting.ClassroomName : viewMeeting.ClassroomShortName;
                return viewMeeting.MeetingName + (string.IsNullOrEmpty(attachment) ? null : lineSplit + attachment);
            }
            else
                return viewMeeting.MeetingName;
        }
    }

    /// <summary>
    /// BuildWebCell checks Lesson, then Meeting, then EstopRemark, so only the first one set is
    /// shown.
    /// </summary>
    public class ViewScheduleCell
    {
        /*  表单格子有三种情况
         1. TeachClass 课程
         2. ViewMeeting scheduleStop : 会议             
             3. Remark
         */

        private string _EstopRemark;
        private ViewMeeting _Meeting;
        private ViewLesson _LessonInfo;

        public string EstopRemark { get { return _EstopRemark; } set { _EstopRemark = value; } }

        public ViewMeeting Meeting { get { return _Meeting; } set { _Meeting = value; } }

        public ViewLesson Lesson { get { return _LessonInfo; } set { _LessonInfo = value; } }
    }

    /// <summary>
    /// A meeting shown in a schedule cell. The short classroom name is optional, because BuildText
    /// falls back to the full name.
    /// </summary>
    public class ViewMeeting
    {
        private string _MeetingName;
        private string _ClassroomName;
        private string _ClassroomShortName;

        public string MeetingName { get { return _MeetingName; } set { _MeetingName = value; } }
        public string ClassroomName
        {
            get { return _ClassroomName; }
            set
            {
                _ClassroomName = value;
            }
        }
        public string ClassroomShortName
        {
            get { return _ClassroomShortName; }
            set
            {
                _ClassroomShortName = value;
            }
        }
    }
}
