/*
 * Builds one serializable container from a single ISlnDataReader, holding a cloned solution, the
 * customer name, base data, lessons, relations and rules, and four view configurations. The
 * reader's config items go first into a SolutionCfgReader, and SolutionViewCfgMng reads that to
 * produce the UI, print, export and publish configurations, which are copied onto this object. The
 * parameterless constructor sets nothing, so callers fill every property through its setter.
 */
using System;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 连同方案配置数据的容器
    /// </summary>
    [Serializable]
    public class DataContainerSln_Publish : DataContainerSln
    {
        public DataContainerSln_Publish()
        { }

        public DataContainerSln_Publish(ISlnDataReader reader)
        {
            // Solution takes the result of reader.Solution.Clone() rather than the reader's own
            // instance, while the three data sections are built new from the same reader.
            this.Solution = reader.Solution.Clone();
            this.CustomerName = reader.Admin.CustomerName;
            this.BaseData = new DataContainerBaseData(reader);
            this.Lesson = new DataContainerLesson(reader);
            this.RlnAndRule = new DataContainerRlnAndRule(reader);

            // Keys the reader lists more than once reach SolutionViewCfgMng only once, because
            // SolutionCfgReader keeps the first item for each key.
            ISolutionCfgRW cfg = new SolutionCfgReader(reader);
            SolutionViewCfgMng mng = new SolutionViewCfgMng(cfg);
            UICfg = mng.UICfg;
            PrintCfg = mng.PrintCfg;
            ExportCfg = mng.ExportCfg;
            PublishCfg = mng.PublishCfg;
        }

        private string m_customerName;
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName
        {
            get { return m_customerName; }
            set { m_customerName = value; }
        }

        private VcViewConfig m_uicfg;
        /// <summary>
        /// 前端显示方案配置
        /// </summary>
        public VcViewConfig UICfg
        {
            get { return m_uicfg; }
            set { m_uicfg = value; }
        }

        private VcViewConfig m_printCfg;
        /// <summary>
        /// 打印输出配置
        /// </summary>
        public VcViewConfig PrintCfg
        {
            get { return m_printCfg; }
            set { m_printCfg = value; }
        }

        private VcViewConfig m_exportCfg;
        /// <summary>
        /// 导出excel文件配置
        /// </summary>
        public VcViewConfig ExportCfg
        {
            get { return m_exportCfg; }
            set { m_exportCfg = value; }
        }

        private VcViewConfig m_publishCfg;
        /// <summary>
        /// 发布到Web的配置
        /// </summary>
        public VcViewConfig PublishCfg
        {
            get { return m_publishCfg; }
            set { m_publishCfg = value; }
        }

        /// <summary>
        /// MemberwiseClone copies field values only, so the clone shares Solution, the data
        /// sections and all four VcViewConfig objects with this instance.
        /// </summary>
        public DataContainerSln_Publish Clone()
        {
            return this.MemberwiseClone() as DataContainerSln_Publish;
        }

    }
}
