/*
 * Groups one squad's name with the list of students placed in it. It is Serializable, and Values
 * stays null until assigned because the constructor creates no list.
 */
using System;
using System.Collections.Generic;

namespace Evrinia.SquadArrage.Model
{
    /// <summary>
    /// 学生袋
    /// </summary>
    [Serializable]
    public class StudentBag
    {
        string text;
        List<EnASStudent> values;

        public StudentBag() { }

        /// <summary>
        /// 当前班名称
        /// </summary>
        public string Text 
        { 
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// 当前班学生
        /// </summary>
        public List<EnASStudent> Values
        {
            get { return values; }
            set { values = value; }
        }
    }
}
