/*
 * Holds the timetable view's highlight colors and stores them in IConfig as one comma-separated
 * list of ARGB integers under section and key "ColorConfig". The constructor first sets the
 * built-in red/green palette and then overlays any saved values. Calling LoadDefaultColor_RB or
 * SetValue afterwards changes only this instance. SaveColor must be called to persist the change.
 * RuleToColor and AdvantageToColor map an AbsRule level to one of these colors for backgrounds and
 * text respectively.
 */
using System.Drawing;
using TorsaRen.Framework.Config;
using TorsaRen.Extend;

namespace Evrinia.K12VC.Model {
    public class VcViewColorConfig {
        public VcViewColorConfig(IConfig config) {
            this.Config = config;
            // Defaults must come first, because LoadColor uses each current color as the fallback
            // for a saved entry that cannot be parsed.
            LoadDefaultColor_RG();
            LoadColor();
        }

        private IConfig config;
        /// <summary>
        /// 参数存取
        /// </summary>
        private IConfig Config { get => config; set => config = value; }
        /// <summary>
        /// 设置实例到当前选项
        /// </summary>
        /// <param name="value"></param>
        public void SetValue(VcViewColorConfig value) {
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
        public void LoadDefaultColor_RG() {
            ClashColor = Color.FromArgb(0xFF,0xC0,0);
            RuleEstop = Color.FromArgb(0xFF, 0x00, 0x00);
            RuleIll = Color.FromArgb(0xFF,0x80,0x80);
            RuleFine = Color.FromArgb(0x80,0xC0,0x80);
            RuleBest = Color.FromArgb(0x00,0xC0,0x00);
            FocusedBackColor = Color.FromArgb(0x80, 0x80,  0x80);
            LikeFocusedBackColor = Color.FromArgb(0xE1,0xE1,0xE1);
            // Color is a struct, so the drag colors get a snapshot of RuleEstop and RuleBest.
            // Changing RuleEstop later does not change DropSourceActs.
            DropSourceActs = RuleEstop;
            DropTargetActs = RuleBest;
        }
        /// <summary>
        /// Same layout as the red/green palette, but the clash, fine and best colors use blue
        /// instead of green. The drag colors again copy RuleEstop and RuleBest.
        /// </summary>
        public void LoadDefaultColor_RB() {
            ClashColor = Color.FromArgb(0xFF, 0x00,0xC0);
            RuleEstop = Color.FromArgb(0xFF, 0x00, 0x00);
            RuleIll = Color.FromArgb(0xFF, 0x80, 0x80);
            RuleFine = Color.FromArgb(0x80,  0x80, 0xC0);
            RuleBest = Color.FromArgb(0x00,  0x00, 0xC0);
            FocusedBackColor = Color.FromArgb(0x80,0x80, 0x80);
            LikeFocusedBackColor = Color.FromArgb(0xE1, 0xE1, 0xE1);
            DropSourceActs = RuleEstop;
            DropTargetActs = RuleBest;
        }
        public void LoadColor() {
            var vae = Config.ReadString("ColorConfig", "ColorConfig", null);
            // When nothing is saved, the colors already set, normally the defaults, are kept
            // unchanged.
            if (string.IsNullOrEmpty(vae))
                return;
            // Entries are read in exactly the order SaveColor writes them. The current color's
            // ARGB is passed as the TryToInt32 fallback, so reordering either method would mix up
            // the colors.
            this.ClashColor = Color.FromArgb(ExString.SafeCut(ref vae, ",").TryToInt32(ClashColor.ToArgb()));
            this.RuleEstop = Color.FromArgb(ExString.SafeCut(ref vae, ",").TryToInt32(RuleEstop.ToArgb()));
            this.RuleIll = Color.FromArgb(ExString.SafeCut(ref vae, ",").TryToInt32(RuleIll.ToArgb()));
            this.RuleFine = Color.FromArgb(ExString.SafeCut(ref vae, ",").TryToInt32(RuleFine.ToArgb()));
            this.RuleBest = Color.FromArgb(ExString.SafeCut(ref vae, ",").TryToInt32(RuleBest.ToArgb()));
            this.FocusedBackColor = Color.FromArgb(ExString.SafeCut(ref vae, ",").TryToInt32(FocusedBackColor.ToArgb()));
            this.LikeFocusedBackColor = Color.FromArgb(ExString.SafeCut(ref vae, ",").TryToInt32(LikeFocusedBackColor.ToArgb()));
            this.DropSourceActs = Color.FromArgb(ExString.SafeCut(ref vae, ",").TryToInt32(DropSourceActs.ToArgb()));
            this.DropTargetActs = Color.FromArgb(ExString.SafeCut(ref vae, ",").TryToInt32(DropTargetActs.ToArgb()));
        }
        public void SaveColor() {
            // ToArgb includes alpha, so opaque colors save as negative numbers. For example, the
            // default clash color 0xFFFFC000 is written as -16384.
            var vae = ClashColor.ToArgb().ToString();
            vae += "," + RuleEstop.ToArgb();
            vae += "," + RuleIll.ToArgb();
            vae += "," + RuleFine.ToArgb();
            vae += "," + RuleBest.ToArgb();
            vae += "," + FocusedBackColor.ToArgb();
            vae += "," + LikeFocusedBackColor.ToArgb();
            vae += "," + DropSourceActs.ToArgb();
            vae += "," + DropTargetActs.ToArgb();
            Config.WriteString("ColorConfig", "ColorConfig", vae, null);
        }

        #region -- 属性 --
        /// <summary>
        /// 默认底色
        /// </summary>
        public static Color DefaultBackColor = Color.White;
        /// <summary>
        /// 默认字色
        /// </summary>
        public static Color DefaultForeColor = Color.Black;
        /// <summary>
        /// 获取或设置 资源冲突底色
        /// </summary>
        public Color ClashColor { get; set; }
        /// <summary>
        /// 获取或设置 规则禁用底色
        /// </summary>
        public Color RuleEstop { get; set; }
        /// <summary>
        /// 获取或设置 规则不适底色
        /// </summary>
        public Color RuleIll { get; set; }
        /// <summary>
        /// 获取或设置 规则尚可底色
        /// </summary>
        public Color RuleFine { get; set; }
        /// <summary>
        /// 获取或设置 规则较可底色
        /// </summary>
        public Color RuleBest { get; set; }
        /// <summary>
        /// 获取或设置 选中底色
        /// </summary>
        public Color FocusedBackColor { get; set; }
        /// <summary>
        /// 获取或设置 与选中相关底色
        /// </summary>
        public Color LikeFocusedBackColor { get; set; }
        /// <summary>
        ///  拖动底色
        /// </summary>
        public Color DropSourceActs { get; set; }
        /// <summary>
        ///  拖动底色
        /// </summary>
        public Color DropTargetActs { get; set; }
        #endregion

        #region -- 函数 --
        /// <summary>
        /// 规则色值转换成颜色
        /// </summary>
        /// <param name="rule"></param>
        /// <returns></returns>
        public Color RuleToColor(AbsRule rule) {
            switch (rule) {
                case AbsRule.Estop:
                    return this.RuleEstop;
                case AbsRule.Ill:
                    return this.RuleIll;
                case AbsRule.Fine:
                    return this.RuleFine;
                case AbsRule.Best:
                    return this.RuleBest;
                // Common and any unlisted rule map to the shared white background. This is the
                // only difference from AdvantageToColor, which uses the black text color.
                case AbsRule.Common:
                    return VcViewColorConfig.DefaultBackColor;
            }
            return VcViewColorConfig.DefaultBackColor;
        }
        /// <summary>
        /// 规则色值转换成颜色
        /// </summary>
        /// <param name="rule"></param>
        /// <returns></returns>
        public Color AdvantageToColor(AbsRule rule) {
            switch (rule) {
                case AbsRule.Estop:
                    return this.RuleEstop;
                case AbsRule.Ill:
                    return this.RuleIll;
                case AbsRule.Fine:
                    return this.RuleFine;
                case AbsRule.Best:
                    return this.RuleBest;
                case AbsRule.Common:
                    return VcViewColorConfig.DefaultForeColor;
            }
            return VcViewColorConfig.DefaultForeColor;
        }
        public VcViewColorConfig Clone() {
            // Color fields are value types, so the clone's colors change independently. The
            // IConfig reference is shared, however, so both objects save to the same config.
            return this.MemberwiseClone() as VcViewColorConfig;
        }
        #endregion


    }
}
