using System;
using System.Collections.Specialized;

namespace TorsaRen.Extend
{
	/// <summary>
	/// 发布扩展
	/// </summary>
	public static class ExDeployment
	{
		/// <summary>
		/// ClickOnce部署后, 获取传入的参数, 并解析成 NameValueCollection , 用法: CallingFormArgs["Name"] ...
		/// </summary>
		public static NameValueCollection GetQueryStringParameters()
		{
			// Outside a ClickOnce network deployment there is no activation URI, so an empty
			// collection is returned and callers can index it without a null check.
			if (! System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
				return new NameValueCollection(); 

			string callingFormFullPath = System.Deployment.Application.ApplicationDeployment.CurrentDeployment.ActivationUri.Query;

			// Query keeps its leading "?"; ParseQueryString skips it and URL-decodes names and
			// values, and a repeated name comes back as comma-joined values.
			return System.Web.HttpUtility.ParseQueryString(callingFormFullPath);		//调用.NET Fx v2.X里的System.Web.HttpUtility来解析参数
		}

		/// <summary>
		/// 是否是网络部署
		/// </summary>
        /// <returns>true/false</returns>
		public static bool IsNetworkDeployed()
		{
			return System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed;
		}

		/// <summary>
		/// 发布时的激活节点Uri
		/// </summary>
        /// <returns>激活节点Uri</returns>
        public static Uri ActivationUri()
		{
			// Only valid when network deployed; CurrentDeployment throws otherwise, so check
			// IsNetworkDeployed first.
			return System.Deployment.Application.ApplicationDeployment.CurrentDeployment.ActivationUri;
		}
	}
}
