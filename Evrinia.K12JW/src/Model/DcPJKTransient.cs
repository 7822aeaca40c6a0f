/*
 * Pairs a solution identifier with its list of student exam records.
 */
using System;
using System.Collections.Generic;

namespace Evrinia.K12JW.Model
{
    public class DcPJKTransient
    {
        public Guid SolutionId { get; set; }

        public List<JKStudentExam> Values { get; set; }
    }

}
