/*
 * Holds the colors used to mark clashes, rule levels, focus and drag-and-drop, and stores them in
 * a config as one comma-separated string. The constructor first applies the green default scheme
 * and then overlays any stored values, so a missing or unconvertible entry keeps its default.
 * SaveValues writes the nine colors in the same order LoadValues reads them, and RuleToColor and
 * AdvantageToColor map a rule level to one of these colors or to the shared defaults.
 */
using System.Drawing;
using TorsaRen.Framework.Config;
using TorsaRen.Extend;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 用户颜色配置
    /// </summary>
    public class UserColorConfig
    {
        public UserColorConfig(IConfig config)
        {
            this.Config = config;

            // Defaults must be set before LoadValues, because each stored piece falls back to the
            // color already held.
            LoadDefaultColor_RG();
            LoadValues();
        }

        #region 基本访问

        IConfig config;

        IConfig Config
        {
            get { return config; }
            set { config = value; }
        }

        /// <summary>
        /// 从另外的 Color 赋值。
        /// </summary>
        public void SetValue(UserColorConfig value)
        {
            // Copies the nine colors only; the config this instance saves to stays unchanged.
            ClashColor = value.ClashColor;

            RuleEstop = value.RuleEstop;
            RuleIll = value.RuleIll;
            RuleFine = value.RuleFine;
            RuleBest = value.RuleBest;

            FocusedBackColor = value.FocusedBackColor;
            LikeFocusedBackColor = value.LikeFocusedBackColor;

            DropSourceActs = value.DropSourceActs;
            DropTargetActs = value.DropTargetActs;
        }

        /// <summary>
        /// 绿底色, '行' 为单位
        /// </summary>
        public void LoadDefaultColor_RG()
        {
            ClashColor = Color.FromArgb(255, 192, 0);

            RuleEstop = Color.FromArgb(255, 0, 0);
            RuleIll = Color.FromArgb(255, 128, 128);
            RuleFine = Color.FromArgb(128, 192, 128);
            RuleBest = Color.FromArgb(0, 192, 0);


            FocusedBackColor = Color.FromArgb(128, 128, 128);
            LikeFocusedBackColor = Color.FromArgb(225, 225, 225);

            // Color is a struct, so the drop colors take copies of RuleEstop and RuleBest as they
            // are now; later changes to those rule colors do not move them.
            DropSourceActs = RuleEstop;
            DropTargetActs = RuleBest;
        }


        /// <summary>
        /// 蓝底色, '行' 为单位
        /// </summary>
        public void LoadDefaultColor_RB()
        {
            // Differs from the green scheme only in ClashColor, RuleFine and RuleBest.
            ClashColor = Color.FromArgb(255, 0, 192);

            RuleEstop = Color.FromArgb(255, 0, 0);
            RuleIll = Color.FromArgb(255, 128, 128);
            RuleFine = Color.FromArgb(128, 128, 192);
            RuleBest = Color.FromArgb(0, 0, 192);

            FocusedBackColor = Color.FromArgb(128, 128, 128);
            LikeFocusedBackColor = Color.FromArgb(225, 225, 225);

            DropSourceActs = RuleEstop;
            DropTargetActs = RuleBest;
        }


        /// <summary>
        /// 加载固定方案的用户配置
        /// </summary>
        void LoadValues()
        {
            string valueStr = Config.TryGetString("ColorConfig", "ColorConfig");
            // With nothing stored, the defaults set by the constructor stay in place.
            if (string.IsNullOrEmpty(valueStr)) return;

            // SafeCut takes the next comma-separated piece off valueStr, so the nine reads must
            // keep the order used by SaveValues; a piece TryToInt32 cannot convert keeps the
            // current color through the ToArgb fallback.
            ClashColor = Color.FromArgb(ExConvert.TryToInt32(ExString.SafeCut(ref valueStr, ","), ClashColor.ToArgb()));

            RuleEstop = Color.FromArgb(ExConvert.TryToInt32(ExString.SafeCut(ref valueStr, ","), RuleEstop.ToArgb()));
            RuleIll = Color.FromArgb(ExConvert.TryToInt32(ExString.SafeCut(ref valueStr, ","), RuleIll.ToArgb()));
            RuleFine = Color.FromArgb(ExConvert.TryToInt32(ExString.SafeCut(ref valueStr, ","), RuleFine.ToArgb()));
            RuleBest = Color.FromArgb(ExConvert.TryToInt32(ExString.SafeCut(ref valueStr, ","), RuleBest.ToArgb()));

            FocusedBackColor = Color.FromArgb(ExConvert.TryToInt32(ExString.SafeCut(ref valueStr, ","), FocusedBackColor.ToArgb()));
            LikeFocusedBackColor = Color.FromArgb(ExConvert.TryToInt32(ExString.SafeCut(ref valueStr, ","), LikeFocusedBackColor.ToArgb()));

            DropSourceActs = Color.FromArgb(ExConvert.TryToInt32(ExString.SafeCut(ref valueStr, ","), DropSourceActs.ToArgb()));
            DropTargetActs = Color.FromArgb(ExConvert.TryToInt32(ExString.SafeCut(ref valueStr, ","), DropTargetActs.ToArgb()));
        }

        /// <summary>
        /// 保存固定方案的用户配置
        /// </summary>
        public void SaveValues()
        {
            // Each color is saved as its signed ARGB integer: opaque red, Color.FromArgb(255, 0,
            // 0), is 0xFFFF0000 and is written as -65536.
            string valueStr = ClashColor.ToArgb().ToString();

            valueStr += "," + RuleEstop.ToArgb();
            valueStr += "," + RuleIll.ToArgb();
            valueStr += "," + RuleFine.ToArgb();
            valueStr += "," + RuleBest.ToArgb();

            valueStr += "," + FocusedBackColor.ToArgb();
            valueStr += "," + LikeFocusedBackColor.ToArgb();
            
            valueStr += "," + DropSourceActs.ToArgb();
            valueStr += "," + DropTargetActs.ToArgb();

            // The whole scheme is one value under section and key ColorConfig, so a new color has
            // to be appended here and read at the same position in LoadValues.
            Config.SetString("ColorConfig", "ColorConfig", valueStr);
        }


        #region 帮助方法

        /// <summary>
        /// 默认背景颜色
        /// </summary>
        public static Color DefaultBackColor = Color.White;

        /// <summary>
        /// 默认字体颜色
        /// </summary>
        public static Color DefaultForeColor = Color.Black;

        /// <summary>
        /// 将规则转为颜色，暂时不支持联系情况，请不要使用联系情况
        /// </summary>
        public Color RuleToColor(AbsRule rule)
        {
            switch (rule)
            {
                case AbsRule.Estop:
                    return RuleEstop;
                case AbsRule.Ill:
                    return RuleIll;
                case AbsRule.Fine:
                    return RuleFine;
                case AbsRule.Best:
                    return RuleBest;
                // Common, and any value not listed, get the static DefaultBackColor rather than a
                // configured color; because it is a static field, changing it affects every
                // instance.
                case AbsRule.Common:
                    return DefaultBackColor;

                default:
                    return DefaultBackColor;
            }
        }

        /// <summary>
        /// 将规则转为颜色(用于前景色)，暂时不支持联系情况，请不要使用联系情况
        /// </summary>
        public Color AdvantageToColor(AbsRule rule)
        {
            switch (rule)
            {
                case AbsRule.Estop:
                    return RuleEstop;
                case AbsRule.Ill:
                    return RuleIll;
                case AbsRule.Fine:
                    return RuleFine;
                case AbsRule.Best:
                    return RuleBest;
                // Unlike RuleToColor, the fallback here is the foreground default, black unless
                // DefaultForeColor has been changed.
                case AbsRule.Common:
                    return DefaultForeColor;

                default:
                    return DefaultForeColor;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// 冲突颜色。
        /// </summary>
        public Color ClashColor { get; set; }

        /// <summary>
        /// 规则: Estop, 不可能的排法。
        /// </summary>
        public Color RuleEstop { get; set; }

        /// <summary>
        /// 规则: Ill, 不喜欢的排法。
        /// </summary>
        public Color RuleIll { get; set; }

        /// <summary>
        /// 规则: 可以的排法。
        /// </summary>
        public Color RuleFine { get; set; }

        /// <summary>
        /// 规则: Best, 喜欢的排法。
        /// </summary>
        public Color RuleBest { get; set; }

        /// <summary>
        /// 运感应背景颜色
        /// </summary>
        public Color FocusedBackColor { get; set; }

        /// <summary>
        /// Act时判定拖拽源颜色
        /// </summary>
        public Color DropSourceActs { get; set; }

        /// <summary>
        /// Act时判定拖拽目标颜色
        /// </summary>
        public Color DropTargetActs { get; set; }

        /// <summary>
        /// 上下左右4个相邻感应的颜颜色
        /// </summary>
        public Color LikeFocusedBackColor { get; set; }


        public UserColorConfig Clone()
        {
            // MemberwiseClone copies the color values, but the clone shares the same IConfig, so
            // its SaveValues writes to the same place.
            return this.MemberwiseClone() as UserColorConfig;
        }
    }

}
