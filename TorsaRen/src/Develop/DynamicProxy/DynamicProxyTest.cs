/*
 * ClassA is a plain class whose members match TInterface, and TestCreate passes an instance to
 * TypeTemplate.Create<TInterface, ClassA> to obtain it as TInterface, without using the result
 * further.
 */
namespace TorsaRen.Develop.DynamicProxy
{
    /// <summary>
    /// 假设这是是原始类
    /// </summary>
    public class ClassA
    {
        public string A { get { return string.Empty; }}
        public string B(object a, object b, object c, object d, object e) { return string.Empty; }
    }

    /// <summary>
    /// 测试类
    /// </summary>
    public class TypeTemplateTest
    {
        public void TestCreate()
        {
            ClassA innerObj = new ClassA();
            TInterface interObj = TypeTemplate.Create<TInterface, ClassA>(innerObj);
        }

    }
}
