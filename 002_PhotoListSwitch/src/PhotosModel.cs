/*
 * Keeps one photo collection and exposes two filtered views of it: one accepts liked photos, the
 * other accepts the rest. The collection and both views are built on first access. Each photo
 * added to the collection gets a property-change handler, and any property change on a member
 * photo refreshes both views so the photo moves to the right one.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Windows.Data;
using System.Windows;


namespace PhotoListSwitch
{
	public class PhotosModel
	{

		ObservableCollection<PhotoModel> photos;
		public ObservableCollection<PhotoModel> Photos { 
			
			get {
				if (photos == null)
				{
					// The handler is attached as the collection is created, so every photo added
					// afterward is hooked.
					photos = new ObservableCollection<PhotoModel>();
					photos.CollectionChanged += new NotifyCollectionChangedEventHandler(OnPhotosCollectionChanged);
				}
				
				return photos;
				
			}
			
		}
		
		CollectionViewSource photosILikeSource;
		public ICollectionView PhotosILike {
			get {				
				if(photosILikeSource == null){
					photosILikeSource = new CollectionViewSource();
					photosILikeSource.Source = Photos;
					photosILikeSource.Filter += new FilterEventHandler((o,e) => {
						e.Accepted = ((PhotoModel)e.Item).IsLiked;
					});
				}
				
				// A view reruns its filter only on collection changes or Refresh, not when IsLiked
				// changes, hence the refreshes in OnItemPropertyChanged.
				return photosILikeSource.View;
			}
		}
		
		CollectionViewSource photosIHateSource;
		public ICollectionView PhotosIHate {
			get {
				if(photosIHateSource == null){
					photosIHateSource = new CollectionViewSource();
					photosIHateSource.Source = Photos;
					photosIHateSource.Filter += new FilterEventHandler((o,e) => {
						e.Accepted = !((PhotoModel)e.Item).IsLiked;
					});
				}
				
				return photosIHateSource.View;
			}
		}
		
		
		/// <summary>
		/// A Replace reports both lists, so the new photo is hooked and the old one unhooked.
		/// </summary>
		void OnPhotosCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			PhotoModel item;

			// Subscribe for the property changed events
			if (e.NewItems != null)
			{
				foreach (object newitem in e.NewItems)
				{
					item = (PhotoModel)newitem;
					item.PropertyChanged += new PropertyChangedEventHandler(OnItemPropertyChanged);
				}
			}
			// Unsubscribe for the property changed events
			if (e.OldItems != null)
			{
				foreach (object olditem in e.OldItems)
				{
					item = (PhotoModel)olditem;
					item.PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);
				}
			}
		}
				
		void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A clear reports no old items, so a cleared photo is unhooked at its next change.
			if (!Photos.Contains((PhotoModel)sender))
			{
				((PhotoModel)sender).PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);
				return;
			}
			// Any property change, not only IsLiked, triggers both refreshes.
			PhotosIHate.Refresh();
			PhotosILike.Refresh();
		}
	}
	
}
