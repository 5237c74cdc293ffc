/*
 * A bindable picker that shows a chosen text and, when tapped, pushes a modal
 * DorroraListPickerPopUp whose grid lists either ItemSource or the path named in ItemSourcePath. A
 * selection in the popup is passed on through OnSelectedItem with this control as sender, and then
 * the popup grid's selection is cleared. Nothing here writes SelectedItem or SelectedKey on
 * selection; that is left to callers. A static flag is set on opening and cleared by the popup's
 * close event, so no second popup opens while one is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dorrora.DairySireSearch.Helpers.Forms;
using Dorrora.DairySireSearch.Localization.Body;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DorroraListPicker : ContentView
	{
        private DorroraListPickerPopUp popUp;
        /// <summary>
        /// Static, so it is shared by every picker instance: while any one popup is open, no picker
        /// opens another until CloseEvent resets it.
        /// </summary>
        private static bool  isPopUpOpen=false;
       

		public DorroraListPicker ()
		{
			InitializeComponent ();
		}

        /// <summary>
        /// Falls back to DisplayText only when the label text is exactly the empty string; a null
        /// label text comes back as null.
        /// </summary>
        public string SelectedItem
        {
            get
            {
                if (SelectedItemLable.Text == "")
                    return DisplayText;
                else
                    return SelectedItemLable.Text;


            }
            set
            {
                SelectedItemLable.Text = value;
            }
        }

        /// <summary>
        /// The key is kept in the label's ClassId, which is separate from the text the label shows.
        /// </summary>
        public string SelectedKey
        {
            get { return SelectedItemLable.ClassId; }
            set { SelectedItemLable.ClassId = value; }
        }

        public delegate void SelectedItemEventHandler(object sender, EventArgs e);

        public event SelectedItemEventHandler OnSelectedItem;

        /// <summary>
        /// Raised by the popup on selection. With no handler attached, nothing happens, and the
        /// grid selection is not cleared either; otherwise e is forwarded with this control as
        /// sender before the grid's SelectedItem is set to null.
        /// </summary>
        void SelectedItemEvent(object sender, EventArgs e)
        {
            if (OnSelectedItem != null)
            {
                OnSelectedItem(this, e);
				popUp.gridPopUp.SelectedItem = null;
			}
        }

        /// <summary>
        /// Reads the shared static flag, so this is true when any picker's popup is open.
        /// </summary>
        public bool IsListPickerPopUpOpen { get { return isPopUpOpen; } }

        

        void ButtonTapped(object sender, EventArgs e)
        {
            PopUpOpen();
        }

        public void ItemImageClicked(object sender, EventArgs e)
        {
            if (isPopUpOpen == false)
                PopUpOpen();
        }

        /// <summary>
        /// Each call builds a new popup and attaches fresh handlers. The scroll and the modal push
        /// are started without being awaited, and the flag is set right after the push starts.
        /// </summary>
        public void PopUpOpen()
        {
            if (isPopUpOpen==false)
            {
                var mainWindowLevelScroll = this.Parent as ScrollView;
                if (mainWindowLevelScroll != null) mainWindowLevelScroll.ScrollToAsync(this, ScrollToPosition.End, false);
  
                popUp = new DorroraListPickerPopUp();
				popUp.lblTop.Text = DisplayText;
                // With no path, the ItemSource list is used directly; otherwise ItemsSource is
                // bound to the path, resolved against the grid's own binding context.
                if(string.IsNullOrEmpty(ItemSourcePath))
                {
                    popUp.gridPopUp.ItemsSource = ItemSource;
                }
                else
                {
                    popUp.gridPopUp.SetBinding(Syncfusion.SfDataGrid.XForms.SfDataGrid.ItemsSourceProperty, ItemSourcePath);
                }

                popUp.OnSelectedItem += new DorroraListPickerPopUp.SelectedItemEventHandler(SelectedItemEvent);
				popUp.OnCloseEvent += new DorroraListPickerPopUp.CloseButtonClicked(CloseEvent);
                Application.Current.MainPage.Navigation.PushModalAsync(popUp);
                isPopUpOpen = true;
            }
        }

		/// <summary>
		/// Only the popup's close event clears the flag; selecting an item does not.
		/// </summary>
		void CloseEvent(object sender, EventArgs e)
		{
			isPopUpOpen = false;
		}

        #region dependency properties
        public static readonly BindableProperty ItemSourceProperty =
            BindableProperty.Create(propertyName: nameof(ItemSource), returnType: typeof(IEnumerable<DictionaryObject>), declaringType: typeof(DorroraListPicker), defaultValue: default(IEnumerable<DictionaryObject>));
        public IEnumerable<DictionaryObject> ItemSource
        {
            get { return (IEnumerable<DictionaryObject>)GetValue(ItemSourceProperty); }
            set { SetValue(ItemSourceProperty, value); }
        }

        public static readonly BindableProperty ItemSourcePathProperty =
            BindableProperty.Create(propertyName: nameof(ItemSourcePath), returnType: typeof(string), declaringType: typeof(DorroraListPicker), defaultValue: default(string));
        public string ItemSourcePath
        {
            get { return (string)GetValue(ItemSourcePathProperty); }
            set { SetValue(ItemSourcePathProperty, value); }
        }

        public static readonly BindableProperty DisplayTextProperty =
            BindableProperty.Create(propertyName: nameof(DisplayText), returnType: typeof(string), declaringType: typeof(DorroraListPicker), defaultValue: default(string));
        public string DisplayText
        {
            get { return (string)GetValue(DisplayTextProperty); }
            set { SetValue(DisplayTextProperty, value); }
        }
        #endregion
    }

   
}
