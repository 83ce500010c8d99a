using System.ComponentModel;


namespace PhotoListSwitch
{
	/// <summary>
	/// One photo: its file path and whether it is liked.
	/// </summary>
	public class PhotoModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public string ImagePath { get; set; }

		bool isLiked;
		public bool IsLiked {
			get {
				return isLiked;
			}
			set {
				if (isLiked != value)
				{
					isLiked = value;
					if (PropertyChanged != null)
						PropertyChanged(this, new PropertyChangedEventArgs("IsLiked"));
				}
			}
		}
	}
}
