using Syviria.Core;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.Windows.AppLifecycle;
using Windows.ApplicationModel.Activation;
using Sentry;
using System;
using System.Threading.Tasks;

namespace Syviria
{
    /// <summary>
    /// 应用程序入口点
    /// Application entry point
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// 主入口：初始化 WinRT COM 包装器、检查单例重定向后启动 WinUI 应用
        /// Main entry: initializes WinRT COM wrappers, checks for singleton redirect, then starts WinUI app
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // 初始化 WinRT COM 包装器支持，用于与 Windows 运行时交互
            WinRT.ComWrappersSupport.InitializeComWrappers();
            
            // 如果启用了遥测功能，在启动 WinUI 应用之前初始化 Sentry
            if (ConfigManager.Shared.Config?.Enabled == true)
            {
                // This runs before the redirect check, so a secondary process that only redirects
                // also initializes Sentry when telemetry is on. A null config counts as off.
                SentrySdk.Init(options =>
                {
                    // https://docs.sentry.io/platforms/dotnet/
                    options.Dsn = "https://examplePublicKey@o0.ingest.sentry.io/0";
                    
                    // This option is recommended. It enables Sentry's "Release Health" feature.
                    // 此选项推荐启用，它启用 Sentry 的「版本健康度」功能，自动跟踪用户会话的启动和结束
                    options.AutoSessionTracking = true;
                    
                    // 启用全局模式 - 在框架级别捕获未处理的异常（包括线程异常）
                    // Enable global mode - capture unhandled exceptions at framework level (including thread exceptions)
                    options.IsGlobalModeEnabled = true;
                    
                    // 关闭调试输出
                    // Disable debug output
                    options.Debug = false;
                });
            }
            
            // 单例重定向检查：如果已有实例运行则重定向唤起，当前进程直接返回不启动
            if (!DecideRedirection())
            {
                // 已有实例在运行，重定向激活后当前进程直接返回，不启动新 UI
                return;
            }
            
            // 初始化并启动 WinUI 3 应用程序
            Application.Start(p =>
            {
                // 设置同步上下文，确保异步代码能在正确的线程上执行
                var context = new DispatcherQueueSynchronizationContext(DispatcherQueue.GetForCurrentThread());
                // The Start callback runs on the UI thread, so async continuations resume there.
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
                // 创建应用程序实例
                new App();
            });
        }
        
        /// <summary>
        /// 单例重定向逻辑：检查是否已有的实例运行
        /// Singleton redirect logic: checks if an instance is already running
        /// </summary>
        /// <returns>true 如果是主实例，false 如果已重定向到已有实例</returns>
        private static bool DecideRedirection()
        {
            // 获取当前激活参数并注册主实例 key
            var args = AppInstance.GetCurrent().GetActivatedEventArgs();
            // This key is shared by every process of the app. The first process to register it
            // becomes the main instance, and later processes get a handle to that instance
            // instead.
            var mainInstance = AppInstance.FindOrRegisterForKey("SyviriaMainInstance");

            if (mainInstance.IsCurrent)
            {
                return true;
            }

            // 不是主实例：重定向到已有实例后，当前进程应直接返回，不要启动新 UI
            Task.Run(() => mainInstance.RedirectActivationToAsync(args).AsTask()).GetAwaiter().GetResult();
            return false;
        }
    }
}
