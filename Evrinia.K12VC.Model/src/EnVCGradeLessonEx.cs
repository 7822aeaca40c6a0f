/*
 * Extends the persisted grade-lesson entity with two in-memory values, a sequence string and a
 * list of EnVCLesson items, neither of which carries an Orm attribute. One constructor builds an
 * empty instance; the other starts from the base constructor and then passes an existing
 * EnVCGradeLesson and this instance to CopyProperty. Clone deep-copies the item list so the copy's
 * items are independent.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Framework.ORM;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 年级科目 - 扩展
    /// </summary>
	public class EnVCGradeLessonEx : EnVCGradeLesson
	{
        private String m_ExSequence;           /// 扩展-序号
        private List<EnVCLesson> m_ExItems;    /// 扩展-内容

        /// <summary>
        /// 构造函数
        /// </summary>
        public EnVCGradeLessonEx()
            : base()
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public EnVCGradeLessonEx(EnVCGradeLesson value)
            : base()
        { value.CopyProperty<EnVCGradeLesson, EnVCGradeLessonEx>(this); }

        /// <summary>
        /// 扩展-序号
        /// </summary>
        public String ExSequence
        {
            get { return this.m_ExSequence; }
            set { this.m_ExSequence = value; }
        }
        /// <summary>
        /// 扩展-内容
        /// </summary>
        public List<EnVCLesson> ExItems
        {
            get { return this.m_ExItems; }
            set { this.m_ExItems = value; }
        }
        /// <summary>
        /// 克隆
        /// </summary>
        public EnVCGradeLessonEx Clone()
        {
            EnVCGradeLessonEx value = this.MemberwiseClone() as EnVCGradeLessonEx;

            // Unlike a plain MemberwiseClone, the list is replaced by a new one holding a Clone of
            // each item, so adding, removing or editing items in the copy leaves this instance
            // alone; a null list stays null in the copy.
            if (this.m_ExItems != null)
            {
                value.m_ExItems = new List<EnVCLesson>();
                foreach (var o in this.ExItems)
                    value.m_ExItems.Add(o.Clone());
            }

            return value;
        }
	}
}
