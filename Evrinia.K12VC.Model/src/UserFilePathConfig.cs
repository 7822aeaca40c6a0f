/*
 * Keeps one user-chosen file path per machine, stored in the FilePathConfig section under the
 * machine name, loaded on construction and written back by SaveValues.
 */
using System;
using TorsaRen.Framework.Config;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 用户路径配置
    /// </summary>
    public class UserFilePathConfig
    {
        public UserFilePathConfig(IConfig config)
        {
            this.Config = config;

            LoadValues();
        }

        #region 基本访问

        IConfig config;

        IConfig Config
        {
            get { return config; }
            set { config = value; }
        }

        string userPath;

        /// <summary>
        /// 每机器用户名：用户自定义文件路径
        /// </summary>
        public string UserPath
        {
            get { return userPath; }
            set { userPath = value; }
        }

        /// <summary>
        /// 加载固定方案的用户配置
        /// </summary>
        void LoadValues()
        {
            // During construction UserPath is still null, so null is the fallback given for a
            // machine with no stored entry.
            UserPath = Config.TryGetString("FilePathConfig", Environment.MachineName, UserPath);
        }

        /// <summary>
        /// 保存固定方案的用户配置
        /// </summary>
        public void SaveValues()
        {
            // Only this machine's key is written; entries for other machine names in the same
            // config stay as they are.
            Config.SetString("FilePathConfig", Environment.MachineName, UserPath);
        }


        #endregion
    }
}
