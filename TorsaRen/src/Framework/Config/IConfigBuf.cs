/*
 * A configuration that can be filled from a supplied list of ConfigItem entries.
 */
using System.Collections.Generic;

namespace TorsaRen.Framework.Config
{
    public interface IConfigBuf : IConfig
    {
        void LoadItems(IList<ConfigItem> items);
    }
}
