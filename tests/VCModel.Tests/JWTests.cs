/*
 * Tests DcFBData.Sort with a student listed twice. After sorting, ValueList has exactly one value
 * per student, in RegisterId order: a ("01") before b ("02"), although b's value came first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evrinia.K12JW.Model;
using Xunit;

namespace VCModel.Tests
{
    public class JWTests
    {
        [Fact]
        public void DcFBData_Sort_RepeatedStudent_OrdersValues()
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid(), sex = Guid.NewGuid();
            var d = new DcFBData
            {
                StudentList = new List<FBStudent> { new FBStudent { ID = b, RegisterId = "02" }, new FBStudent { ID = a, RegisterId = "01" }, new FBStudent { ID = b, RegisterId = "02" } },
                SchemaList = new List<FBStudentPropertySchema> { new FBStudentPropertySchema { ID = sex, PropertyKind = 1, PropertyName = "性别" } },
                ValueList = new List<FBStudentPropertyValue> { new FBStudentPropertyValue { StudentId = b, SchemaId = sex }, new FBStudentPropertyValue { StudentId = a, SchemaId = sex } },
            };
            d.Sort();
            Assert.Equal(new[] { a, b }, d.ValueList.Select(x => x.StudentId));
        }
    }
}
