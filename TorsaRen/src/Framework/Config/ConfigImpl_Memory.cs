/*
 * Keeps configuration entries in one static list that every instance shares, so all instances see
 * the same items for the life of the process. Each lookup matches on section and key together and
 * uses the first match. LoadString stores the default when the entry is missing, SetString adds or
 * overwrites, and TryGetString only reads.
 */
using TorsaRen.Extend;
using System.Collections.Generic;

namespace TorsaRen.Framework.Config
{
	public class ConfigImpl_Memory : ConfigBaseImpl
	{
		static IList<ConfigItem> ConfigItems = new List<ConfigItem>();

		public override int GetConfigItemsCount()
		{
			return ConfigItems.Count;
		}

		public override IList<ConfigItem> ListConfigItems()
		{
			// ToList hands back a new list, so callers adding to or removing from it do not change
			// the stored list, though the items inside are the same objects.
			return ConfigItems.ToList<ConfigItem>();
		}


		public override IList<ConfigItem> ListConfigItemsBySection(string section)
		{
			return ConfigItems.Where(x=>x.Section==section).ToList<ConfigItem>();
		}

		public override KeyText<bool> ClearConfigItems()
		{
			ConfigItems.Clear();
			return new KeyText<bool>(true);
		}

		public override KeyText<bool> ClearConfigItemsBySection(string section)
		{
			// Replaces the list with a filtered copy instead of removing in place, so lists handed
			// out earlier keep their entries.
			ConfigItems=ConfigItems.Where(x=>x.Section!=section).ToList<ConfigItem>();
			return new KeyText<bool>(true);
		}        

		public override string LoadString(string section, string key, string defValue, string remark = null)
		{
			ConfigItem ci=ConfigItems.FirstOrDefault(x=>x.Section==section && x.Key==key);
			if (ci==null)
			{
				// The remark argument is not kept; only section, key and value are stored.
				ci = new ConfigItem() { Key=key, Section=section, Value=defValue };
				ConfigItems.Add(ci);
			}
			return ci.Value;
		}

		public override bool SetString(string section, string key, string value, string remark = null)
		{
			ConfigItem ci = ConfigItems.FirstOrDefault(x => x.Section == section && x.Key == key);
			if (ci == null)
			{
				ci = new ConfigItem() { Key = key, Section = section, Value = value };
				ConfigItems.Add(ci);
			}
			else
				ci.Value = value;
			// Returns true on every path, both insert and overwrite.
			return true;
		}

		public override string TryGetString(string section, string key, string defValue)
		{
			ConfigItem ci = ConfigItems.FirstOrDefault(x => x.Section == section && x.Key == key);
			// Unlike LoadString, nothing is added; defValue is returned when the key is missing.
			return ci==null?defValue:ci.Value;
		}
	}
}
