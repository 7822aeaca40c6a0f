/*
 * Holds five on/off user options, read from the OPConfig section when constructed and written back
 * by SaveValues. Each option is stored under a key equal to its property name, and LoadValues and
 * SaveValues must use the same keys, or a value saved under one key would not be found on the next
 * load.
 */
using TorsaRen.Framework.Config;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 用户配置
    /// </summary>
    public class UserOPConfig
    {
        public UserOPConfig(IConfig config)
        {
            // The config is kept so SaveValues later writes to the same store the options were
            // read from.
            this.Config = config;

            // Loading runs in the constructor, so the options hold stored or default values as
            // soon as the object exists.
            LoadValues();
        }

        #region 基本访问

        IConfig config;

        IConfig Config
        {
            get { return config; }
            set { config = value; }
        }

        bool isAutoToMainDetail;

        /// <summary>
        /// 自动切换班表上下视图
        /// </summary>
        public bool IsAutoToMainDetail
        {
            get { return isAutoToMainDetail; }
            set { isAutoToMainDetail = value; }
        }


        bool isActivateAtNewScheduleFm;

        //! CreateAt：2012.03.24
        public bool IsActivateAtNewScheduleFm
        {
            get { return isActivateAtNewScheduleFm; }
            set { isActivateAtNewScheduleFm = value; }
        }

        bool isScheduleEditShowToolTipText;

        //! CreateAt：2012.03.24
        public bool IsScheduleEditShowToolTipText
        {
            get { return isScheduleEditShowToolTipText; }
            set { isScheduleEditShowToolTipText = value; }
        }

        bool isTryExchangeShowResult;

        //! CreateAt：2012.04.25
        public bool IsTryExchangeShowResult
        {
            get { return isTryExchangeShowResult; }
            set { isTryExchangeShowResult = value; }
        }


        bool isAtLeftAndCut_RefAct;

        //! CreateAt：2012.05.19
        public bool IsAtLeftAndCut_RefAct
        {
            get { return isAtLeftAndCut_RefAct; }
            set { isAtLeftAndCut_RefAct = value; }
        }

        /// <summary>
        /// 加载固定方案的用户配置
        /// </summary>
        void LoadValues()
        {
            // The third argument is the value used when nothing is stored: every option defaults
            // to true except IsTryExchangeShowResult.
            IsAutoToMainDetail = Config.TryGetBoolean("OPConfig", "IsAutoToMainDetail", true);

            IsActivateAtNewScheduleFm = Config.TryGetBoolean("OPConfig", "IsActivateAtNewScheduleFm", true);

            IsScheduleEditShowToolTipText = Config.TryGetBoolean("OPConfig", "IsScheduleEditShowToolTipText", true);

            IsTryExchangeShowResult = Config.TryGetBoolean("OPConfig", "IsTryExchangeShowResult", false);

            IsAtLeftAndCut_RefAct = Config.TryGetBoolean("OPConfig", "IsAtLeftAndCut_RefAct", true);


        }

        /// <summary>
        /// 保存固定方案的用户配置
        /// </summary>
        public void SaveValues()
        {
            // All five options are written each time, including those still at their defaults.
            Config.SetBoolean("OPConfig", "IsAutoToMainDetail", IsAutoToMainDetail);
            Config.SetBoolean("OPConfig", "IsActivateAtNewScheduleFm", IsActivateAtNewScheduleFm);
            Config.SetBoolean("OPConfig", "IsScheduleEditShowToolTipText", IsScheduleEditShowToolTipText);
            Config.SetBoolean("OPConfig", "IsTryExchangeShowResult", IsTryExchangeShowResult);
            Config.SetBoolean("OPConfig", "IsAtLeftAndCut_RefAct", IsAtLeftAndCut_RefAct);
        }


        #endregion
    }
}
