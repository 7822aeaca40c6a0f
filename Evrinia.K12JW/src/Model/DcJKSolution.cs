/*
 * Gathers the inputs for one JK solution: school, solution, configuration, and the lists of exam
 * squads, subjects, teachers, exam rooms, entity relations and sections, plus StudentExamList for
 * the preprocessing output. Clone builds a copy through each member's own Clone, and ToString
 * shows the solution name.
 */
using System.Collections.Generic;
using System.Linq;

namespace Evrinia.K12JW.Model
{
    public class DcJKSolution
    {
        /// <summary>
        /// 分班年级
        /// </summary>
        public JWPfSchool School { get; set; }

        /// <summary>
        /// 解决方案
        /// </summary>
        public JKSolution Solution { get; set; }

        /// <summary>
        /// 配置
        /// </summary>
        public JKSolutionCfg SolutionCfg { get; set; }

        /// <summary>
        /// 考试班次
        /// </summary>
        public List<JKExamSquad> ExamSquadList { get; set; }

        /// <summary>
        /// 科目
        /// </summary>
        public List<JKSubject> SubjectList { get; set; }

        /// <summary>
        /// 教师
        /// </summary>
        public List<JKTeacher> TeacherList { get; set; }

        /// <summary>
        /// 考场
        /// </summary>
        public List<JKExamroom> ExamroomList { get; set; }

        /// <summary>
        /// 出入考场关系
        /// </summary>
        public List<JKEntityRln> EntityRlnList { get; set; }

        /// <summary>
        /// 考试教室安排
        /// </summary>
        public List<JKSection> SectionList { get; set; }

        #region 预处理输出内容
        /// <summary>
        /// Belongs to the preprocessing output rather than the inputs, yet Clone copies it the same
        /// way as the other lists.
        /// </summary>
        public List<JKStudentExam> StudentExamList { get; set; }

           #endregion


        /// <summary>
        /// Copies each member through its own Clone, and a null list or null element stays null in
        /// the copy. School is not assigned, so the copy's School is always null.
        /// </summary>
        public DcJKSolution Clone()
        {
           return new DcJKSolution()
            {
                Solution = Solution?.Clone(),
                SolutionCfg = SolutionCfg?.Clone(),
                ExamSquadList = ExamSquadList?.Select(x => x?.Clone()).ToList(),
                SubjectList = SubjectList?.Select(x => x?.Clone()).ToList(),
                TeacherList = TeacherList?.Select(x => x?.Clone()).ToList(),
                ExamroomList = ExamroomList?.Select(x => x?.Clone()).ToList(),
                EntityRlnList = EntityRlnList?.Select(x => x?.Clone()).ToList(),
                SectionList = SectionList?.Select(x => x?.Clone()).ToList(),
                StudentExamList = StudentExamList?.Select(x => x?.Clone()).ToList(),
            };

        }

        public override string ToString()
        {
            // Returns null instead of throwing when Solution is null.
            return Solution?.Name;
        }
    }
}
