using System;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using JalnoRen.UI.Client;
using JalnoRen.UI.Events;
using JalnoRen.UI.Selection;
using JalnoRen.UI.View;
using JalnoRen.UI.ViewModels;
using NLog;

namespace JalnoRen.UI
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
		/// <summary>
		/// The debug sub-flags act only together with debug.
		/// </summary>
		private bool debug = false;
		private bool debug_programcategorywindow = false;
		private bool debug_skipLogin = false;
		private bool debug_openPpr = false;
		/// <summary>
		/// Later handlers close the login window through this field. OnStartup and WindowOnFinished
		/// set it before showing the window.
		/// </summary>
		private Login wLogin = null;
		/// <summary>
		/// This timer is shared. Each run of the course-selected handler adds another Tick
		/// subscription to it.
		/// </summary>
		private DispatcherTimer timer = new DispatcherTimer();

		/// <summary>
		/// Update, registry and resource setup run only after the login window is visible. The
		/// debug branches return before it, so ResMgr.Init is never called on those paths.
		/// </summary>
		protected override void OnStartup(StartupEventArgs e)
		{

			// 先弄一个登录窗口
			LoginViewModel model = new LoginViewModel(Constants.LoginTitle);
			model.UserLogined += model_UserLogined;
			model.BeforeLogin += model_BeforeLogin;
			model.UserTrial += model_UserTrial;
			Login window = new Login();
			window.DataContext = model;
			wLogin = window;
			window.Show();

			// These checks are separate, but each one returns, so the first matching flag wins.
			if (debug && debug_programcategorywindow)
			{
				debugProgramCategoryWindow();
				return; 
			}

			if (debug && debug_openPpr)
			{
				debugOpenPpr();
				return; 
			}

			if (debug && debug_skipLogin)
			{
				return;
			}
			else
			{
				try
				{
					UpdateHelper.RunUpdatorIfNeeded();
					RegHelper.RegInit();
					ResMgr.Init(); 
				}
				catch (Exception ex)
				{
					// If a step throws, the steps after it are skipped, and the login window stays
					// open.
					MessageBox.Show(ex.Message); 
				}

			}
			

			// This runs only when no debug branch returned, so ResMgr.Init has already run in this
			// call.
			if (debug)
			{
				Constants.DataServiceUrl = @"http://localhost:31952/DataService.svc";
			}
		}

		/// <summary>
		/// This shows StartUpWindow first. The login window is built only after StartUpWindow
		/// raises Finished.
		/// </summary>
		protected void OnStartups(StartupEventArgs e)
		{
			base.OnStartup(e);
			StartUpWindow window = new StartUpWindow();
			window.Finished += WindowOnFinished;
			window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			window.Show();
		}
		private void WindowOnFinished(object sender, EventArgs eventArgs)
		{
			// This must subscribe the same three handlers as OnStartup, because the later steps
			// close the window held in wLogin.
			LoginViewModel model = new LoginViewModel(Constants.LoginTitle);
			model.UserLogined += model_UserLogined;
			model.BeforeLogin += model_BeforeLogin;
			model.UserTrial += model_UserTrial;
			Login window = new Login();
			window.DataContext = model;
			wLogin = window;
			window.Show();
		}
		private void ShowSelectExamCourseView(object sender, EventArgs e)
		{
		}

		private void debugOpenPpr()
		{
			UIGlobal.UserName = "demo_user002";
			MainWindow window = new MainWindow();
			MainWindowViewModel viewModel = new MainWindowViewModel("test", Constants.Debug_OpenPaper);
			window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			window.DataContext = viewModel;
			window.Show(); 
		}
		/// <summary>
		/// No main window is created if resource initialisation failed.
		/// </summary>
		private void debug_waitWindow_OnFinished(object sender, EventArgs e)
		{
			if (ResMgr.InitSuccess == false)
			{
				LogManager.GetCurrentClassLogger().Warn("在初始化的时候发生错误,username -{0}", UIGlobal.UserName);
				LogManager.GetCurrentClassLogger().Warn(ResMgr.ErrorMessage);

				MessageBox.Show(ResMgr.ErrorMessage);
				return;
			}

			MainWindow window = new MainWindow();
			MainWindowViewModel viewModel = new MainWindowViewModel(Constants.Title, Constants.Debug_OpenProgram);
			UIGlobal.MainWindowViewModel = viewModel;
			window.DataContext = viewModel;
			window.Show();
		}
		private void debugProgramCategoryWindow()
		{
			UIGlobal.Logined = true;
			UIGlobal.UserName = "demo_user002";
			ProgramSelectionWindow window = new ProgramSelectionWindow();
			window.ProgramSelected += wdebug_ProgramSelected;
			window.Show();

		}

		/// <summary>
		/// This uses the same fixed user name that debugProgramCategoryWindow sets.
		/// </summary>
		void wdebug_ProgramSelected(object sender, ProgramSelectedEventArgs e)
		{
			var result = e.SelectedPrograms;
			RegHelper.SetFavoriteProgram(result.ToArray(), "demo_user002");
		}

		/// <summary>
		/// A trial session is offline, not logged in, and has an empty token. The name is a fixed
		/// prefix, an eight-digit yyyyMMdd date and the machine code, so the same machine gets a
		/// new name each day.
		/// </summary>
		void model_UserTrial(object sender, EventArgs e)
		{
			try
			{
				UIGlobal.UserName = "rallezo7day_test_" + DateTime.Now.ToString("yyyyMMdd") + UIHelper.GetMCode();
				UIGlobal.IsOnline = false;
				UIGlobal.Logined = false;
				UIGlobal.MCode = UIHelper.GetMCode();
				UIGlobal.Try = true;
				UIGlobal.UserToken = "";
				FileHelper.InitUserFolders(UIGlobal.UserName);
				ResMgr.InitUserRes();

				PredictWaitWindow initWindow = new PredictWaitWindow();
				initWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
				// This wait leaves out UpdateHelper.ServerResponsed, so the update check below
				// acts only if the server has already replied.
				initWindow.InitAction(() => (ResMgr.InitFinished && InfoMgr.InitSuccess), "正在加载程序，请稍候", 20000);
				initWindow.ShowDialog();

				if (UpdateHelper.ServerResponsed && UpdateHelper.NeedUpdate)
				{
					// The updater takes over from here. Login is closed, and no other window is
					// opened.
					UpdateHelper.StartUpdateor();
					this.wLogin.Close();
					return;
				}

				WaitWindow updateWindow = new WaitWindow();
				updateWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
				updateWindow.Owner = UIGlobal.LoginWindow;
				updateWindow.InitAction(() =>
				{
					// 开始升级，如果用户有数据，开始处理存在的数据
					CourseUpdator updator = new CourseUpdator();
					updator.UpdateFinished += UpdatorOnUpdateFinished;
					updator.StartUpdate();
					// The wait window finishes as soon as StartUpdate returns. Completion arrives
					// separately through UpdateFinished.
					updateWindow.SetFinished();
				}, Constants.Hint_Updating);
				updateWindow.ShowDialog();

				// MainWindow is built before the login window closes, so under the default
				// OnLastWindowClose mode the process keeps running.
				MainWindow window = new MainWindow();
				this.wLogin.Close();

				try
				{
					RegHelper.UserInited(UIGlobal.UserName);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
					window.Close();
				}

				if (ResMgr.InitSuccess == false)
				{
					if (ResMgr.ErrorMessage == null)
						MessageBox.Show("网络错误，请保证网络连接正常");
					else
					{
						LogManager.GetCurrentClassLogger().Warn("在初始化的时候发生错误,username -{0}", UIGlobal.UserName);
						LogManager.GetCurrentClassLogger().Warn(ResMgr.ErrorMessage);
						MessageBox.Show(ResMgr.ErrorMessage);
					}
					// This exits at once with code 0. A null ErrorMessage is replaced by the
					// generic network message.
					Environment.Exit(0);
				}

				SelectCourseViewModel model = new SelectCourseViewModel();
				model.SelectCourceCompleted += model_SelectCourceCompleted;
				SelectCourseView view = new SelectCourseView();
				view.DataContext = model;
				model.CloseDialogEvent += view.CloseDialog;
				view.ShowDialog();
			}
			catch (Exception ex)
			{
				// This shows the message and stack trace, plus the inner exception's, one level
				// deep.
				MessageBox.Show(ex.Message);
				MessageBox.Show(ex.StackTrace);
				if (ex.InnerException != null)
				{
					MessageBox.Show(ex.InnerException.Message);
					MessageBox.Show(ex.InnerException.StackTrace);
				}
			}


		}

		void model_UserLogined(object sender, LoginedEventArgs e)
		{

			// A failed login only shows the message. The login window remains for another attempt.
			if (e.Success == false)
			{
				MessageBox.Show(e.Message);
				return;
			}

			UIGlobal.UserName = e.UserName;
			UIGlobal.IsOnline = true;
			UIGlobal.Logined = true;
			UIGlobal.MCode = UIHelper.GetMCode();
			UIGlobal.Try = false;
			UIGlobal.UserToken = e.Token;
			FileHelper.InitUserFolders(UIGlobal.UserName);
			ResMgr.InitUserRes();

			PredictWaitWindow initWindow = new PredictWaitWindow();
			initWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			// The login path also waits for UpdateHelper.ServerResponsed before course selection
			// opens.
			initWindow.InitAction(() =>
			{
				return (ResMgr.InitFinished && InfoMgr.InitSuccess && UpdateHelper.ServerResponsed);
			}, "正在加载程序，请稍候", 20000);
			initWindow.ShowDialog();

			SelectCourseViewModel model = new SelectCourseViewModel();
			model.SelectCourceCompleted += model_SelectCourceCompleted;
			SelectCourseView view = new SelectCourseView();
			view.DataContext = model;
			model.CloseDialogEvent += view.CloseDialog;
			// This is modeless, unlike the trial path. The flow continues in
			// model_SelectCourceCompleted.
			view.Show();
		}

		// 选择考试或课程之后
		void model_SelectCourceCompleted(object sender, SelectedCourseEventArgs e)
		{

			if (UpdateHelper.ServerResponsed && UpdateHelper.NeedUpdate)
			{
				// A pending update is handled before anything else is built, and it ends this
				// flow.
				UpdateHelper.StartUpdateor();
				this.wLogin.Close();
				return;
			}


			WaitWindow updateWindow = new WaitWindow();
			updateWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			updateWindow.InitAction(() =>
			{
				// 开始升级，如果用户有数据，开始处理存在的数据
				CourseUpdator updator = new CourseUpdator();
				updator.UpdateFinished += UpdatorOnUpdateFinished;
				updator.StartUpdate();
				updateWindow.SetFinished();
			}, Constants.Hint_Updating);
			updateWindow.ShowDialog();

			// This is constructed before closing the login window, so the application still has a
			// registered window.
			MainWindow window = new MainWindow();
			this.wLogin.Close();

			if (ResMgr.InitSuccess == false)
			{
				MessageBox.Show(ResMgr.ErrorMessage);
				return;
			}

			if (ResMgr.InitSuccess == false)
			{
				LogManager.GetCurrentClassLogger().Warn("在初始化的时候发生错误,username -{0}", UIGlobal.UserName);
				LogManager.GetCurrentClassLogger().Warn(ResMgr.ErrorMessage);
				MessageBox.Show(ResMgr.ErrorMessage);
				Environment.Exit(0);
				return;
			}

			// Paper-version checks begin before the main window appears.
			var versionMgr = new PaperVersionMgr();
			versionMgr.Start();

			MainWindowViewModel windowModel = new MainWindowViewModel(Constants.Title, null);
			UIGlobal.MainWindowViewModel = windowModel;
			window.DataContext = windowModel;
			window.Show();

			timer.Tick += timer_Tick;
			// The interval is 0 h, 10 min, 10 s, so the timer ticks every 610 seconds. As a
			// DispatcherTimer it ticks on the UI thread.
			timer.Interval = new TimeSpan(0, 10, 10);
			timer.Start();
		}

		private void timer_Tick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// This matches System.Timers.Timer.Elapsed, which fires on a thread-pool thread. Start
		/// marshals the work to the UI thread.
		/// </summary>
		private void t_Elapsed(object sender, ElapsedEventArgs e)
		{
			Start();
		}

		private void Start()
		{
			// Invoke is synchronous. The caller waits until ShowPopup has run at Background
			// priority.
			Current.Dispatcher.Invoke(DispatcherPriority.Background, new DoTask(ShowPopup));
		}

		private void ShowPopup()
		{
		}

		private void psW_ProgramSelected(object sender, ProgramSelectedEventArgs e)
		{
			try
			{
				// Favorites are saved first. If saving them throws, SetUserInited is not reached.
				RegHelper.SetFavoriteProgram(e.SelectedPrograms.ToArray(), UIGlobal.UserName);
				RegHelper.SetUserInited(UIGlobal.UserName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}

		}

		private delegate void DoTask();

		private void UpdatorOnUpdateFinished(object sender, CourseUpdateFinishedEventArgs e)
		{

		}


		private void model_BeforeLogin(object sender, EventArgs e)
		{

		}

	}
}
