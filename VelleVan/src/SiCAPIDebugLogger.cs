using NLog;
using NLog.Config;
using NLog.Targets;
using System.Windows;
using System.Runtime.CompilerServices;

namespace VelleVan
{
  using SiWrapperCAPIDebugLogData = VelleVan.SiCAPIDebugLogData;
}
