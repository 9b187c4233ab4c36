/*
 * Registers configuration services with Autofac, exposing one DefaultConfigurationProvider
 * instance as IConfigurationProvider.
 */
using Autofac;
using Configuration;
using LiteDB;
using System.Diagnostics.CodeAnalysis;

namespace CoCon.Framework.Configuration
{
    /// <summary>
    /// 可配置区域管理模块
    /// </summary>
    public class ConfigurationModule : ModuleBase
    {
        /// <summary>
        /// 加载模块
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Process-wide LiteDB setting: empty strings stay empty instead of becoming null.
            BsonMapper.Global.EmptyStringToNull = false;
            builder.RegisterInstance(new DefaultConfigurationProvider()).As<IConfigurationProvider>();
        }
    }

}
