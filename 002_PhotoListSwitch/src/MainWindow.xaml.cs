using System;
using System.IO;
using System.Windows;


namespace PhotoListSwitch
{
	/// <summary>
	/// Lists the pictures of a folder in the liked and disliked lists of a PhotosModel.
	/// </summary>
	public partial class MainWindow : Window
	{
		public MainWindow()
		{
			InitializeComponent();

			PhotosModel model = new PhotosModel();
			string[] args = Environment.GetCommandLineArgs();
			string folder = args.Length > 1 ? args[1] : Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
			foreach (string pattern in new string[] { "*.jpg", "*.png" })
			{
				foreach (string file in Directory.GetFiles(folder, pattern))
				{
					model.Photos.Add(new PhotoModel { ImagePath = file });
				}
			}

			DataContext = model;
		}
	}
}
