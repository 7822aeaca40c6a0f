using System;
using System.Windows.Forms;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 字符串条件返回Cb
    /// </summary>
    public class WhereEventArgsStringCb : EventArgs<IList<string>>
    {}
}
