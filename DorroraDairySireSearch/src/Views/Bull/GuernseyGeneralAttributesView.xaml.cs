/*
 * Shows a bull's general attributes: the constructor loads the XAML, passes a non-null bull to the
 * binding-context view model, then stripes the grid's BoxViews with two application styles.
 */
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull {
  using Style = Xamarin.Forms.Style;
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class GuernseyGeneralAttributesView : ContentView {
    public GuernseyGeneralAttributesView ( Models.Bull bull ) {
      InitializeComponent ();
      var vm = this.BindingContext as GuernseyGeneralAttributesViewModel;
      if (bull != null) {
        vm.SetGeneralAttributes (bull);
      }
      SetGeneralAttributesGridColors ();
    }

    private void SetGeneralAttributesGridColors () {
      int alternator = 1;
      BaseGeneralAttributesViewModel vm = this.BindingContext as BaseGeneralAttributesViewModel;

      // When prices are hidden, the first three BoxViews in child order are left unstyled, so
      // striping begins after them.
      int skip = vm.IsShowingPrices ? 0 : 3;
      foreach (var child in this.gridGenAttributes.Children.Where (x => x.GetType () == typeof (BoxView)).Skip (skip).ToList ()) {
        // Because alternator starts at 1, the first styled box gets the primary style, the second
        // the alternate, and so on.
        child.Style = alternator % 2 == 0 ? ( Style ) Application.Current.Resources["TraitGridAlternateBoxStyle"] : ( Style ) Application.Current.Resources["TraitGridPrimaryBoxStyle"];
        alternator++;
      }
    }
  }
}
