/*
 * Builds, caches and saves four view configurations (UI, print, export, publish) plus two flags,
 * all held as flat key/value entries in an ISolutionCfgRW store. Each configuration is read from
 * keys formed by its prefix plus a field name, for example "PrintCfg" + "FontSizeCfg" gives
 * "PrintCfgFontSizeCfg", and defaults fill any missing key. The constructor builds all four
 * configurations up front. A setter writes the new value to the store and clears the cached field,
 * so the next get rebuilds it from the stored keys. When AllLikeUICfg is true, the print, export
 * and publish getters hand back the UI configuration instead of their own.
 */
using System;
using Evrinia.K12VC.Model;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 用于生成各UI的VcViewConfig,融合默认值.
    /// </summary>
    public class SolutionViewCfgMng
    {
        /// <summary>
        /// UI配置.
        /// </summary>
        private VcViewConfig _UICfg;
        /// <summary>
        /// 打印配置.
        /// </summary>
        private VcViewConfig _PrintCfg;
        /// <summary>
        /// 导出配置.
        /// </summary>
        private VcViewConfig _ExportCfg;
        /// <summary>
        /// 发布配置
        /// </summary>
        private VcViewConfig _PublishCfg;
        /// <summary>
        /// 是否显示算法调试信息.
        /// </summary>
        private bool _IsShowActDebugInfo;
        /// <summary>
        /// 是否所有打印/导出/发布等与UI共享同一配置.
        /// </summary>
        private bool _AllLikeUICfg;

        /// <summary>
        /// The store must be usable here, because the constructor reads from it at once to load
        /// both flags and all four configurations.
        /// </summary>
        public SolutionViewCfgMng(ISolutionCfgRW rw)
        {
            CfgBuf = rw;
            // Each key is checked for null before BooleanValue is read, so a missing entry gives
            // false rather than an exception.
            _IsShowActDebugInfo = CfgBuf["IsShowActDebugInfo"] != null && CfgBuf["IsShowActDebugInfo"].BooleanValue;
            _AllLikeUICfg = CfgBuf["AllLikeUICfg"] != null && CfgBuf["AllLikeUICfg"].BooleanValue;

            // Because all four caches are filled here, the lazy null checks in the getters only
            // take effect after a setter has cleared a cache.
            _UICfg = BuilViewConfig("UICfg");
            _PrintCfg = BuilViewConfig("PrintCfg");
            _ExportCfg = BuilViewConfig("ExportCfg");
            _PublishCfg = BuilViewConfig("PublishCfg");
        }

        /// <summary>
        /// All reads and writes go through this string indexer. A missing key reads as null, and
        /// every stored value is a new EnVCSolutionCfg with one of BooleanValue, Int32Value or
        /// StringValue set.
        /// </summary>
        ISolutionCfgRW CfgBuf { get; set; }

        /// <summary>
        /// 是否显示算法调试信息.
        /// </summary>
        public bool IsShowActDebugInfo
        {
            get { return _IsShowActDebugInfo; }
            set
            {
                _IsShowActDebugInfo = value;
                // The store is rewritten on every set, even when the value has not changed.
                CfgBuf["IsShowActDebugInfo"] = new EnVCSolutionCfg { BooleanValue = value };
            }
        }

        /// <summary>
        /// 是否所有打印/导出/发布等与UI共享同一配置.
        /// </summary>
        public bool AllLikeUICfg
        {
            get { return _AllLikeUICfg; }
            set
            {
                // An unchanged value returns early, so the store is only written when the flag
                // actually flips.
                if (_AllLikeUICfg == value)
                    return;

                _AllLikeUICfg = value;
                CfgBuf["AllLikeUICfg"] = new EnVCSolutionCfg { BooleanValue = value };
            }
        }

        /// <summary>
        /// UI配置.
        /// </summary>
        public VcViewConfig UICfg
        {
            get
            {
                // The cache is rebuilt from the store only when the setter has cleared it.
                if (_UICfg == null)
                    _UICfg = BuilViewConfig("UICfg");

                return _UICfg;
            }
            set
            {
                // The assigned object itself is not kept. The next get builds a fresh VcViewConfig
                // from the saved keys, with the load rules applied: saving FontSizeCfg 0 reads
                // back as 75.
                _UICfg = null; //重新构造.
                UpdateCfg("UICfg", value);
            }
        }

        /// <summary>
        /// 打印配置.
        /// </summary>
        public VcViewConfig PrintCfg
        {
            get
            {
                // While the flag is true, the UI configuration is returned and _PrintCfg is not
                // read. A value set through PrintCfg is still saved under the "PrintCfg" keys and
                // only shows once the flag is false again.
                if (AllLikeUICfg)
                    return UICfg;

                if (_PrintCfg == null)
                    _PrintCfg = BuilViewConfig("PrintCfg");

                return _PrintCfg;
            }
            set
            {
                // As with UICfg, clearing the cache first makes the next get reflect exactly what
                // UpdateCfg wrote.
                _PrintCfg = null;   //重新构造.
                UpdateCfg("PrintCfg", value);
            }
        }

        /// <summary>
        /// 导出配置.
        /// </summary>
        public VcViewConfig ExportCfg
        {
            get
            {
                if (AllLikeUICfg)
                    return UICfg;

                if (_ExportCfg == null)
                    _ExportCfg = BuilViewConfig("ExportCfg");

                return _ExportCfg;
            }
            set
            {
                // Clearing the cache also takes effect only while AllLikeUICfg is false, since the
                // getter otherwise returns UICfg.
                _ExportCfg = null;  //重新构造.
                UpdateCfg("ExportCfg", value);
            }
        }

        /// <summary>
        /// 发布配置.
        /// </summary>
        public VcViewConfig PublishCfg
        {
            get
            {
                if (AllLikeUICfg)
                    return UICfg;

                if (_PublishCfg == null)
                    _PublishCfg = BuilViewConfig("PublishCfg");

                return _PublishCfg;
            }
            set
            {
                // The publish keys are written whatever AllLikeUICfg is.
                _PublishCfg = null; //重新构造.
                UpdateCfg("PublishCfg", value);
            }
        }


        /// <summary>
        /// 更新当前配置到文件中(从二维格式转为一个字段存储.)
        /// </summary>
        /// <param name="keyPrefix"></param>
        /// <param name="value"></param>
        void UpdateCfg(string keyPrefix, VcViewConfig value)
        {
            // Ten entries are written under the prefix: three booleans, two integers and one
            // string for each of the five kinds. BuilViewConfig reads back exactly the same key
            // names.
            String k;

            k = keyPrefix + "IsColumnAtSectionsOrder";
            CfgBuf[k] = new EnVCSolutionCfg { BooleanValue = value.IsColumnAtSectionsOrder };

            k = keyPrefix + "IsSundayToEnd";
            CfgBuf[k] = new EnVCSolutionCfg { BooleanValue = value.IsSundayToEnd };

            k = keyPrefix + "IsColumnAtProperty";
            CfgBuf[k] = new EnVCSolutionCfg { BooleanValue = value.IsColumnAtProperty };

            k = keyPrefix + "SplitOfProperty";
            // The enum is saved as its integer value, and BuilViewConfig casts it back to
            // ViewTextSplit.
            CfgBuf[k] = new EnVCSolutionCfg { Int32Value = (int)value.SplitOfProperty };

            k = keyPrefix + "FontSizeCfg";
            // The font size is saved as given, without the 1 to 100 check that is applied when it
            // is loaded.
            CfgBuf[k] = new EnVCSolutionCfg { Int32Value = value.FontSizeCfg };

            k = keyPrefix + "Squad";
            // Each kind's item is saved as its ValuesStr text, which BuilViewConfig later passes
            // to the VcViewConfigItem constructor.
            CfgBuf[k] = new EnVCSolutionCfg { StringValue = value[ViewDataKind.Squad].ValuesStr };

            k = keyPrefix + "Subject";
            CfgBuf[k] = new EnVCSolutionCfg { StringValue = value[ViewDataKind.Subject].ValuesStr };

            k = keyPrefix + "Teacher";
            CfgBuf[k] = new EnVCSolutionCfg { StringValue = value[ViewDataKind.Teacher].ValuesStr };

            k = keyPrefix + "Classroom";
            CfgBuf[k] = new EnVCSolutionCfg { StringValue = value[ViewDataKind.Classroom].ValuesStr };

            k = keyPrefix + "Resource";
            CfgBuf[k] = new EnVCSolutionCfg { StringValue = value[ViewDataKind.Resource].ValuesStr };
        }

        /// <summary>
        /// 从存储中构造一个配置.
        /// </summary>
        /// <returns></returns>
        VcViewConfig BuilViewConfig(string keyPrefix)
        {
            // Every field starts from the store, and a default is used only where a key is missing
            // or out of range.
            VcViewConfig cfg = new VcViewConfig();

            string k;
            
            k = keyPrefix + "IsColumnAtSectionsOrder";
            // A missing boolean key reads as false.
            cfg.IsColumnAtSectionsOrder = CfgBuf[k] != null && CfgBuf[k].BooleanValue;

            k = keyPrefix + "IsSundayToEnd";
            cfg.IsSundayToEnd = CfgBuf[k] != null && CfgBuf[k].BooleanValue;

            k = keyPrefix + "IsColumnAtProperty";
            cfg.IsColumnAtProperty =  CfgBuf[k] != null && CfgBuf[k].BooleanValue;

            k = keyPrefix + "SplitOfProperty";
            // A missing key falls back to the integer 2, cast to ViewTextSplit. A stored value is
            // cast without any range check.
            cfg.SplitOfProperty = (ViewTextSplit)(CfgBuf[k] == null ? 2 : CfgBuf[k].Int32Value);

            k = keyPrefix + "FontSizeCfg";
            // A missing key gives 0, which the next check then replaces.
            cfg.FontSizeCfg = CfgBuf[k] == null ? 0 : CfgBuf[k].Int32Value;
            // Only values from 1 to 100 are kept. For example, 0 (missing), -5 or 150 all become
            // 75, while 40 stays 40.
            if (cfg.FontSizeCfg <= 0 || cfg.FontSizeCfg > 100)
                cfg.FontSizeCfg = 75;

            k = keyPrefix + "Squad";
            // A missing key takes the kind's default item. A stored string builds a new item
            // instead. ConfigTo is set to the kind on both paths, so every item knows which kind
            // it belongs to.
            cfg[ViewDataKind.Squad] =  CfgBuf[k] == null ? GetDefaultViewConfigItem(ViewDataKind.Squad) : new VcViewConfigItem(CfgBuf[k].StringValue) { ConfigTo = ViewDataKind.Squad };

            k = keyPrefix + "Subject";
            // Subject follows the same rule, falling back to its own default string.
            cfg[ViewDataKind.Subject] = CfgBuf[k] == null ? GetDefaultViewConfigItem(ViewDataKind.Subject) : new VcViewConfigItem(CfgBuf[k].StringValue) { ConfigTo = ViewDataKind.Subject };

            k = keyPrefix + "Teacher";
            cfg[ViewDataKind.Teacher] = CfgBuf[k] == null ? GetDefaultViewConfigItem(ViewDataKind.Teacher) : new VcViewConfigItem(CfgBuf[k].StringValue) { ConfigTo = ViewDataKind.Teacher };

            k = keyPrefix + "Classroom";
            cfg[ViewDataKind.Classroom] = CfgBuf[k] == null ? GetDefaultViewConfigItem(ViewDataKind.Classroom) : new VcViewConfigItem(CfgBuf[k].StringValue) { ConfigTo = ViewDataKind.Classroom };

            k = keyPrefix + "Resource";
            // Resource is the last of the five kinds, and the same ten key names as in UpdateCfg
            // are now read.
            cfg[ViewDataKind.Resource] = CfgBuf[k] == null ? GetDefaultViewConfigItem(ViewDataKind.Resource) : new VcViewConfigItem(CfgBuf[k].StringValue) { ConfigTo = ViewDataKind.Resource };

            return cfg;
        }

        /// <summary>
        /// 六个标签的设置格式[年级-科目-教师-班级-学生-教室]
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static VcViewConfigItem GetDefaultViewConfigItem(ViewDataKind kind)
        {
            // Each call returns a new item built from a fixed default string. Classroom and
            // Resource share the same string.
            switch (kind)
            {
                case ViewDataKind.Squad:
                    return new VcViewConfigItem("01100") { ConfigTo = kind };
                case ViewDataKind.Subject:
                    return new VcViewConfigItem("10100") { ConfigTo = kind };
                case ViewDataKind.Teacher:
                    return new VcViewConfigItem("11000") { ConfigTo = kind };
                case ViewDataKind.Classroom:
                    return new VcViewConfigItem("11100") { ConfigTo = kind };
                case ViewDataKind.Resource:
                    return new VcViewConfigItem("11100") { ConfigTo = kind };
                // Any kind not listed gets null. BuilViewConfig only passes the five kinds above,
                // so it never receives null from here.
                default:
                    return null;
            }
        }
    }



    /// <summary>
    /// 树形实体数据选择的目标.
    /// </summary>
    public enum EntityTreeTarget
    {
        /// <summary>
        /// 人名代替制(向课程中填入人名请清空辅助人名.)
        /// </summary>
        LessonEdit,

        /// <summary>
        /// 规则列表弹出框
        /// </summary>
        AbsRuleMngList,

        /// <summary>
        /// 程序选规则成员.
        /// </summary>
        AbsRuleMngSltMember,


        /// <summary>
        /// Step4_Schedule3_Rep
        /// </summary>
        Schedule,
        /// <summary>
        /// Step4_Schedule3_Rep=实体的列表查询框.
        /// </summary>
        ScheduleList,

        /// <summary>
        /// Step5_Export=实体的列表查询框..
        /// </summary>
        Export,
    }
    /// <summary>
    /// 保存方案失败的原因。
    /// </summary>
    public enum ScheduleSaveFailKind
    {
        /// <summary>
        /// 无效
        /// </summary>
        [System.ComponentModel.Description("无效")]
        Invalid,
        /// <summary>
        /// 服务器端保存失败。
        /// </summary>
        [System.ComponentModel.Description("服务端失败")]
        ServiceFail,
        /// <summary>
        /// 本地适配器原因保存失败。
        /// </summary>
        [System.ComponentModel.Description("适配器失败")]
        AdapterFail,
        /// <summary>
        /// 由于系统已启动,保存方案过期.
        /// </summary>
        [System.ComponentModel.Description("到期")]
        Expire,
    }
    /// <summary>
    /// 课酬数据同步刷新原因.
    /// </summary>
    public enum ScheduleSaveRefreshKind
    {
        /// <summary>
        /// 无效
        /// </summary>
        [System.ComponentModel.Description("无效")]
        Invalid,
        /// <summary>
        /// 基础数据改动(包括：切换方案和班级规模.)
        /// </summary>
        [System.ComponentModel.Description("基础数据改动")]
        BaseDataModified,
        /// <summary>
        /// 课务改动.
        /// </summary>
        [System.ComponentModel.Description("课务改动")]
        LessonModified,
        /// <summary>
        /// 规则改动.
        /// </summary>
        [System.ComponentModel.Description("规则改动")]
        RlnAndRuleModified,
    }

     /// <summary>
    /// 向导布局的UI状态.
    /// </summary>
    public enum ScheduleStep_UI
    {
        /// <summary>
        /// 空状态
        /// </summary>
        [System.ComponentModel.Description("空状态")]
        EmptyState,
        /// <summary>
        /// Step1_基础数据.
        /// </summary>
        [System.ComponentModel.Description("基础数据")]
        Step1_BaseDataMng,
        /// <summary>
        /// Step2_课务安排.
        /// </summary>
        [System.ComponentModel.Description("课务安排")]
        Step2_LessonMng,
        /// <summary>
        /// Step3_规则定义.
        /// </summary>
        [System.ComponentModel.Description("规则定义")]
        Step3_RuleMng,

        /// <summary>
        /// Step4_Schedule1_Pre = 手工预排.
        /// </summary>
        [System.ComponentModel.Description("手工预排")]
        Step4_Schedule1_Pre,
        /// <summary>
        /// Step4_Schedule2_Auto = 自动排课.
        /// </summary>
        [System.ComponentModel.Description("自动排课")]
        Step4_Schedule2_Auto,
        /// <summary>
        /// Step4_Schedule3_Rep = 检查调整.
        /// </summary>
        [System.ComponentModel.Description("检查调整")]
        Step4_Schedule3_Rep,

        /// <summary>
        /// Step5_Export = 课表输出.
        /// </summary>
        [System.ComponentModel.Description("课表输出")]
        Step5_Export,
    }
}
