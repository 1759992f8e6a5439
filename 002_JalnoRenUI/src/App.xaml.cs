/*
 * Runs the application's startup and the sessions that follow login. OnStartup shows a login
 * window whose LoginViewModel events drive the rest, then checks for updates, initialises the
 * registry, downloads the program category and its courses on first use, and calls ResMgr.Init. A
 * real login and a trial both set the session fields in UIGlobal, prepare the user's folders and
 * resources, and start InfoMgr in the background. Each then waits in a PredictWaitWindow, has the
 * user choose programs if needed, and opens SelectCourseView. Choosing a course checks for an
 * update, runs the course updater, and opens MainWindow. The login window in wLogin is closed once
 * a main window exists or an update starts.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using JalnoRen.UI.Client;
using JalnoRen.UI.Events;
using JalnoRen.UI.Selection;
using JalnoRen.UI.View;
using JalnoRen.UI.ViewModels;
using JalnoRen.Model;
using NLog;
using System.Timers;

namespace JalnoRen.UI
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
		/// <summary>
		/// With debug false the normal path runs. Only when debug is true does one of the other
		/// three pick a shortcut, tested in the order program-category window, open paper, skip
		/// login.
		/// </summary>
		bool debug = false;
		bool debug_programcategorywindow = false;
		bool debug_skipLogin = false;
		bool debug_openPpr = false;
		private Login wLogin = null;
		/// <summary>
		/// One timer per App; model_SelectCourceCompleted wires its Tick handler and starts it.
		/// </summary>
		private DispatcherTimer timer = new DispatcherTimer();

		protected override void OnStartup(StartupEventArgs e)
		{
			// The login window is shown before any debug branch, so every path has it open. Its
			// handlers are wired before Show.
			LoginViewModel model = new LoginViewModel(Constants.LoginTitle);
			model.UserLogined += model_UserLogined;
			model.BeforeLogin += model_BeforeLogin;
			model.UserTrial += model_UserTrial;

			Login window = new Login();
			window.DataContext = model;
			wLogin = window;
			window.Show();

			if (debug && debug_programcategorywindow)
			{
				debugProgramCategoryWindow();
				return;
			}
			else if (debug && debug_openPpr)
			{
				debugOpenPpr();
				return;
			}
			else if (debug && debug_skipLogin)
			{
				return;
			}
			else
			{
				// The order matters: update check and registry first, then the first-run download
				// only when the program category file is absent, then ResMgr.Init. A throw, such
				// as DownloadRootPkgError, skips the remaining steps including ResMgr.Init, and
				// only shows its message while the login window stays open.
				try
				{
					UpdateHelper.RunUpdatorIfNeeded();
					RegHelper.RegInit(); 
					// 第一次使用：先下载课程目录和其中的课程
					if (!System.IO.File.Exists(System.IO.Path.Combine(FileHelper.AppDataPath, Constants.File_ProgramCategory)))
						downloadRootPkg();
					ResMgr.Init(); 
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message); 
				}
			}

			// Reached with debug true only when no shortcut flag is set, because those branches
			// return first.
			if (debug)
				Constants.DataServiceUrl = @"http://localhost:31952/DataService.svc"; 
		}



		/// <summary>
		/// Shows a centred StartUpWindow; its Finished event leads to WindowOnFinished, which
		/// builds the login window the same way OnStartup does.
		/// </summary>
		protected void OnStartups(StartupEventArgs e)
		{
			base.OnStartup(e);
			StartUpWindow window = new StartUpWindow();
			window.Finished += WindowOnFinished;
			window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			window.Show();
		}
		void WindowOnFinished(object sender, EventArgs eventArgs)
		{
			LoginViewModel model = new LoginViewModel(Constants.LoginTitle);
			model.UserLogined += model_UserLogined;
			model.BeforeLogin += model_BeforeLogin;
			model.UserTrial += model_UserTrial;
			Login window = new Login();
			window.DataContext = model;
			wLogin = window;
			window.Show();
		}
		void ShowSelectExamCourseView(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Downloads root.pkg and the courses it names that are not on disk yet, blocking. Any
		/// failure removes root.pkg, so the next start does the first start again, and is rethrown
		/// as DownloadRootPkgError, so OnStartup shows it and skips ResMgr.Init.
		/// </summary>
		void downloadRootPkg()
		{
			try
			{
				FileHelper.CreateCourseDirIfNotExists();
				new RootPkgDownloader().StartDownload();
				// The category is read only after RootPkgDownloader finished. Courses whose files
				// exist are skipped, so after a failure, which deletes only root.pkg, the next
				// start downloads just the missing courses.
				foreach (Guid courseUID in UIHelper.LoadProgramCategory().GetCourseUIDs())
				{
					if (!System.IO.File.Exists(FileHelper.GetCourseFileName(courseUID)))
						new CourseDownloader(courseUID, null, false, false).StartDownload();
				}
			}
			catch (Exception ex)
			{
				ResMgr.ErrorMessage = Constants.DownloadRootPkgError;
				System.IO.File.Delete(System.IO.Path.Combine(FileHelper.AppDataPath, Constants.File_ProgramCategory));
				throw new Exception(Constants.DownloadRootPkgError, ex);
			}
		}

		/// <summary>
		/// A user who has not chosen favourite programs yet chooses them now; ProgramSelected
		/// stores them and marks the user as initialised.
		/// </summary>
		void selectProgramsIfNotInited()
		{
			if (RegHelper.UserInited(UIGlobal.UserName))
				return;
			ProgramSelectionWindow psW = new ProgramSelectionWindow();
			psW.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			psW.ProgramSelected += psW_ProgramSelected;
			psW.ShowDialog();
		}

		
		private void debugOpenPpr()
		{
			// Opens the main window straight onto Constants.Debug_OpenPaper under a fixed demo
			// user name, with no ResMgr check.
			UIGlobal.UserName = "demo_user002";
			MainWindow window = new MainWindow();
			MainWindowViewModel viewModel = new MainWindowViewModel("test", Constants.Debug_OpenPaper);
			window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			window.DataContext = viewModel;
			window.Show();
		}
		void debug_waitWindow_OnFinished(object sender, EventArgs e)
		{
			// Failed initialisation is logged and shown, and no main window opens.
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
		void debugProgramCategoryWindow()
		{
			UIGlobal.Logined = true;
			UIGlobal.UserName = "demo_user002";
			ProgramSelectionWindow window = new ProgramSelectionWindow();
			window.ProgramSelected += wdebug_ProgramSelected;
			window.Show();

		}

		void wdebug_ProgramSelected(object sender, ProgramSelectedEventArgs e)
		{
			// Stores the selection under the fixed demo name but, unlike psW_ProgramSelected, does
			// not mark the user initialised.
			RegHelper.SetFavoriteProgram(e.SelectedPrograms.ToArray(), "demo_user002");
		}

		void model_UserTrial(object sender, EventArgs e)
		{
			MainWindow window = null;
			try
			{
				// The name is built from today's date as yyyyMMdd plus the machine code. The same
				// machine on the same day reuses the name and its folders, and a new day gives a
				// new one.
				UIGlobal.UserName = "rallezo7day_test_" + DateTime.Now.ToString("yyyyMMdd") + UIHelper.GetMCode(); 
				UIGlobal.IsOnline = false;
				UIGlobal.Logined = false;
				UIGlobal.MCode = UIHelper.GetMCode();
				UIGlobal.Try = true;
				UIGlobal.UserToken = "";
				FileHelper.InitUserFolders(UIGlobal.UserName);
				ResMgr.InitUserRes();
				System.Threading.Tasks.Task.Factory.StartNew(InfoMgr.InitInformation);

				PredictWaitWindow initWindow = new PredictWaitWindow();
				initWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
				// Unlike the login path, this does not wait for UpdateHelper.ServerResponsed, so
				// the update check below may find no answer yet and go on without updating.
				initWindow.InitAction(() => (ResMgr.InitFinished && InfoMgr.InitSuccess), "正在加载程序，请稍候", 20000);
				initWindow.ShowDialog();

				// 等待更新
				if (UpdateHelper.ServerResponsed && UpdateHelper.NeedUpdate)
				{
					// An update ends the trial here: the updator starts, the login window closes,
					// and no main window is built.
					UpdateHelper.StartUpdator();
					this.wLogin.Close();
					return;
				}

				WaitWindow updateWindow = new WaitWindow();
				updateWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
				updateWindow.Owner = UIGlobal.LoginWindow;
				// Each course the updator reports goes to ResMgr.UpdateCourse; SetFinished runs
				// after StartUpdate returns.
				updateWindow.InitAction(() =>
				{
					// 开始升级，如果用户有数据，开始处理存在的数据
					CourseUpdator updator = new CourseUpdator();
					updator.CourseUpdated += (o, updated) => ResMgr.UpdateCourse(updated.Course);
					updator.UpdateFinished += UpdatorOnUpdateFinished;
					updator.StartUpdate();
					updateWindow.SetFinished();
				}, Constants.Hint_Updating);
				updateWindow.ShowDialog();

				// Built before the login window closes so the application still holds a window.
				// Under WPF's default shutdown mode, closing the last window ends the application.
				window = new MainWindow();
				this.wLogin.Close();

				try
				{
					// A failure here closes the placeholder but still goes on to the
					// initialisation check and course selection.
					selectProgramsIfNotInited();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
					window.Close();
				}


				// Failed initialisation ends the process. A null ErrorMessage gets a fixed network
				// message; otherwise the error is logged and shown.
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
					Environment.Exit(0);
				}


				SelectCourseViewModel model = new SelectCourseViewModel();
				model.SelectCourceCompleted += model_SelectCourceCompleted;
				SelectCourseView view = new SelectCourseView();
				view.DataContext = model;
				model.CloseDialogEvent += view.CloseDialog;
				// Modal, unlike the login path, so the placeholder can be closed once the view is
				// done.
				view.ShowDialog();
				// model_SelectCourceCompleted has shown a main window of its own by now, so the
				// placeholder goes; otherwise, hidden, it would keep the process alive.
				window.Close();

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message); 
				MessageBox.Show(ex.StackTrace); 
				if (ex.InnerException != null)
				{
					MessageBox.Show(ex.InnerException.Message);
					MessageBox.Show(ex.InnerException.StackTrace); 
				}
				// A failure after the placeholder was built must not leave it, hidden, keeping
				// the process alive.
				if (window != null)
					window.Close();
			}
		}

		void model_UserLogined(object sender, LoginedEventArgs e)
		{

			// A failed login shows its message and leaves the login window open for another try.
			if (e.Success == false)
			{
				MessageBox.Show(e.Message);
				return;
			}

			// Sets the same session fields as the trial path, but online, logged in and with the
			// server's token.
			UIGlobal.UserName = e.UserName;
			UIGlobal.IsOnline = true;
			UIGlobal.Logined = true;
			UIGlobal.MCode = UIHelper.GetMCode();
			UIGlobal.Try = false;
			UIGlobal.UserToken = e.Token;
			FileHelper.InitUserFolders(UIGlobal.UserName);
			ResMgr.InitUserRes();
			System.Threading.Tasks.Task.Factory.StartNew(InfoMgr.InitInformation);

			PredictWaitWindow initWindow = new PredictWaitWindow();
			initWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			initWindow.InitAction(() =>
			{
				// Also waits for UpdateHelper.ServerResponsed, so the update check after course
				// selection has a server answer unless the wait ends otherwise.
				return (ResMgr.InitFinished && InfoMgr.InitSuccess && UpdateHelper.ServerResponsed);
			}, "正在加载程序，请稍候", 20000);
			initWindow.ShowDialog();

			selectProgramsIfNotInited();

			SelectCourseViewModel model = new SelectCourseViewModel();
			model.SelectCourceCompleted += model_SelectCourceCompleted;
			SelectCourseView view = new SelectCourseView();
			view.DataContext = model;
			model.CloseDialogEvent += view.CloseDialog;
			// Non-modal, so this handler returns at once; the session continues in
			// model_SelectCourceCompleted.
			view.Show();
		}

		// 选择考试或课程之后
		void model_SelectCourceCompleted(object sender, SelectedCourseEventArgs e)
		{

			// 等待更新
			if (UpdateHelper.ServerResponsed && UpdateHelper.NeedUpdate)
			{
				// An update available ends the session here; the updator takes over and the login
				// window closes.
				UpdateHelper.StartUpdator();
				this.wLogin.Close();
				return;
			}


			WaitWindow updateWindow = new WaitWindow();
			updateWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			updateWindow.InitAction(() =>
			{
				// 开始升级，如果用户有数据，开始处理存在的数据
				CourseUpdator updator = new CourseUpdator();
				updator.CourseUpdated += (o, updated) => ResMgr.UpdateCourse(updated.Course);
				updator.UpdateFinished += UpdatorOnUpdateFinished;
				updator.StartUpdate();
				updateWindow.SetFinished();
			}, Constants.Hint_Updating);
			updateWindow.ShowDialog();

			// Same ordering as in the trial path, but here the window becomes the real main
			// window.
			MainWindow window = new MainWindow();
			this.wLogin.Close();

			if (ResMgr.InitSuccess == false)
			{
				LogManager.GetCurrentClassLogger().Warn("在初始化的时候发生错误,username -{0}", UIGlobal.UserName);
				LogManager.GetCurrentClassLogger().Warn(ResMgr.ErrorMessage);
				MessageBox.Show(ResMgr.ErrorMessage);
				// Environment.Exit ends the process at once, so the return is never reached.
				Environment.Exit(0); 
				return; 
			}

			// PaperVersionMgr starts only after initialisation succeeded, before the main window
			// appears.
			var versionMgr = new PaperVersionMgr();
			versionMgr.Start();

			MainWindowViewModel windowModel = new MainWindowViewModel(Constants.Title, null);
			UIGlobal.MainWindowViewModel = windowModel;
			window.DataContext = windowModel;
			window.Show();

			timer.Tick += timer_Tick;
			// Arguments are hours, minutes and seconds: 0, 10 and 10, a tick every 610 seconds.
			timer.Interval = new TimeSpan(0,10,10);
			timer.Start();
		}
		void timer_Tick(object sender, EventArgs e)
		{
		}
		void t_Elapsed(object sender, ElapsedEventArgs e)
		{
			// The Elapsed signature is that of System.Timers, whose events arrive on a pool
			// thread.
			Start();
		}

		void Start()
		{
			// Marshals ShowPopup to the UI thread at Background priority; Invoke blocks the
			// calling thread until it has run.
			Current.Dispatcher.Invoke(DispatcherPriority.Background, new DoTask(ShowPopup));
		}

		private void ShowPopup()
		{
		}

		void psW_ProgramSelected(object sender, ProgramSelectedEventArgs e)
		{
			try
			{
				// Favourites are stored before the user is marked initialised. If storing throws,
				// the mark is not set and the selection dialog appears again at the next login.
				RegHelper.SetFavoriteProgram(e.SelectedPrograms.ToArray(), UIGlobal.UserName);
				RegHelper.SetUserInited(UIGlobal.UserName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}

		}
		/// <summary>
		/// A parameterless delegate type, so ShowPopup can be passed to Dispatcher.Invoke, which
		/// takes a Delegate.
		/// </summary>
		private delegate void DoTask();



		void UpdatorOnUpdateFinished(object sender, CourseUpdateFinishedEventArgs e)
		{
			// A message appears only when the updater reports that courses changed.
			if (e.Updated)
				MessageBox.Show(e.Message);
		}


		void model_BeforeLogin(object sender, EventArgs e)
		{
		}

	}
}
