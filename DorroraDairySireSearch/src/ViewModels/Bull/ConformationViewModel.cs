/*
 * Builds everything a bull's conformation screen binds to. This covers an index label and value, a
 * breed-specific list of composite trait rows, a translated descriptor word for each of twenty
 * linear traits, and two ordered trait collections (one for radial gauges, one for a list).
 * SetConformationTraits is the single entry point and fixes the call order: the bull is stored
 * first, then the index and composite rows are built, then the descriptor texts, and only then the
 * two trait collections, which copy those texts as they are created. The breed code on the bull
 * decides which rows exist. The methods here only append to the collections and nothing in this
 * class clears them, so a second call on the same instance adds a second set of rows after the
 * first. Every property setter raises OnPropertyChanged with its own name so bindings refresh.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Converters;
using Dorrora.DairySireSearch.Helpers;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    public class ConformationViewModel : BaseBullViewModel
    {
        /// <summary>
        /// Starting height of the composite list view. It applies only until SetConformationTraits
        /// replaces it with 36 per composite row, e.g. 5 Holstein rows give 180.
        /// </summary>
        int compositeListViewHeight = 177;
        #region constructors

        /// <summary>
        /// Leaves every collection empty and CurrentBull null. Nothing is shown until
        /// SetConformationTraits is called on this instance.
        /// </summary>
        public ConformationViewModel()
        {
            // The three collections are created here because every builder method below calls Add
            // on them rather than assigning new collections.
            ChartData = new ObservableCollection<ConformationChartModel>();
            ChartDataValuesAndDescriptors = new ObservableCollection<ConformationChartModel>();
            CompositeTraits = new ObservableCollection<BullDetailTraitDisplayModel>();
        }
        /// <summary>
        /// Creates the collections first and then fills them. SetConformationTraits appends to
        /// ChartData, ChartDataValuesAndDescriptors and CompositeTraits, so calling it on null
        /// collections would throw NullReferenceException.
        /// </summary>
        public ConformationViewModel(Models.Bull bull)
        {
            ChartData = new ObservableCollection<ConformationChartModel>();
            ChartDataValuesAndDescriptors = new ObservableCollection<ConformationChartModel>();
            CompositeTraits = new ObservableCollection<BullDetailTraitDisplayModel>();
            SetConformationTraits(bull);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Height for the composite trait list, bound by the view. SetConformationTraits recomputes
        /// it from the row count rather than letting the list size itself.
        /// </summary>
        public int CompositeListViewHeight
        {
            get
            {
                return compositeListViewHeight;
            }

            set
            {
                compositeListViewHeight = value;
                OnPropertyChanged("CompositeListViewHeight");
            }
        }

        /// <summary>
        /// Rows added by AddCompositeRowstoCompositeTraitsCollectionBasedOnBreed. Their count also
        /// drives CompositeListViewHeight.
        /// </summary>
        ObservableCollection<BullDetailTraitDisplayModel> compositeTraits;
        public ObservableCollection<BullDetailTraitDisplayModel> CompositeTraits
        {
            get
            {
                return compositeTraits;
            }

            set
            {
                compositeTraits = value;
                OnPropertyChanged("CompositeTraits");
            }
        }


        /// <summary>
        /// The bull that every builder method reads. None of those methods checks it for null, so
        /// it must be assigned before any of them runs.
        /// </summary>
        Models.Bull currentBull;
        public Models.Bull CurrentBull
        {
            get
            {
                return currentBull;
            }

            set
            {
                currentBull = value;
                OnPropertyChanged("CurrentBull");
            }
        }

        string currentProof;
        public string CurrentProof
        {
            get
            {
                return currentProof;
            }

            set
            {
                currentProof = value;
                OnPropertyChanged("CurrentProof");
            }
        }

        string registrationNumber;
        public string RegistrationNumber
        {
            get
            {
                return registrationNumber;
            }

            set
            {
                registrationNumber = value;
                OnPropertyChanged("RegistrationNumber");
            }
        }

        /// <summary>
        /// Label for the breed index chosen in SetBreedIndex, such as the translated TPI, JPI,
        /// URPI, PPR or PTI key.
        /// </summary>
        string indexDisplayString;
        public string IndexDisplayString
        {
            get
            {
                return indexDisplayString;
            }

            set
            {
                indexDisplayString = value;
                OnPropertyChanged("IndexDisplayString");
            }
        }

        /// <summary>
        /// Numeric breed index. A missing value on the bull arrives here as 0 through
        /// GetValueOrDefault, so 0 can mean either absent or a real zero.
        /// </summary>
        double indexValue;
        public double IndexValue
        {
            get
            {
                return indexValue;
            }

            set
            {
                indexValue = value;
                OnPropertyChanged("IndexValue");
            }
        }


        #endregion

        #region Value Text Properties

        /// <summary>
        /// Each ValueText property holds one translated word describing the direction of a trait.
        /// SetValueText picks the word from the sign of the matching value on CurrentBull, and the
        /// chart builders copy it into their rows.
        /// </summary>
        string statureValueText;
        public string StatureValueText
        {
            get
            {
                return statureValueText;
            }

            set
            {
                statureValueText = value;
                OnPropertyChanged("StatureValueText");
            }
        }

        string strengthValueText;
        public string StrengthValueText
        {
            get
            {
                return strengthValueText;
            }

            set
            {
                strengthValueText = value;
                OnPropertyChanged("StrengthValueText");
            }
        }

        string bodyDepthValueText;
        public string BodyDepthValueText
        {
            get
            {
                return bodyDepthValueText;
            }

            set
            {
                bodyDepthValueText = value;
                OnPropertyChanged("BodyDepthValueText");
            }
        }

        string dairyFormValueText;
        public string DairyFormValueText
        {
            get
            {
                return dairyFormValueText;
            }

            set
            {
                dairyFormValueText = value;
                OnPropertyChanged("DairyFormValueText");
            }
        }

        string rumpAngleValueText;
        public string RumpAngleValueText
        {
            get
            {
                return rumpAngleValueText;
            }

            set
            {
                rumpAngleValueText = value;
                OnPropertyChanged("RumpAngleValueText");
            }
        }

        string thurlWidthValueText;
        public string ThurlWidthValueText
        {
            get
            {
                return thurlWidthValueText;
            }

            set
            {
                thurlWidthValueText = value;
                OnPropertyChanged("ThurlWidthValueText");
            }
        }

        string rearLegsSideViewValueText;
        public string RearLegsSideViewValueText
        {
            get
            {
                return rearLegsSideViewValueText;
            }

            set
            {
                rearLegsSideViewValueText = value;
                OnPropertyChanged("RearLegsSideViewValueText");
            }
        }

        string rearLegsRearViewValueText;
        public string RearLegsRearViewValueText
        {
            get
            {
                return rearLegsRearViewValueText;
            }

            set
            {
                rearLegsRearViewValueText = value;
                OnPropertyChanged("RearLegsRearViewValueText");
            }
        }

        string footAngleValueText;
        public string FootAngleValueText
        {
            get
            {
                return footAngleValueText;
            }

            set
            {
                footAngleValueText = value;
                OnPropertyChanged("FootAngleValueText");
            }
        }

        string feetAndLegsScoreValueText;
        public string FeetAndLegsScoreValueText
        {
            get
            {
                return feetAndLegsScoreValueText;
            }

            set
            {
                feetAndLegsScoreValueText = value;
                OnPropertyChanged("FeetAndLegsScoreValueText");
            }
        }

        string foreUdderAttachementValueText;
        public string ForeUdderAttachementValueText
        {
            get
            {
                return foreUdderAttachementValueText;
            }

            set
            {
                foreUdderAttachementValueText = value;
                OnPropertyChanged("ForeUdderAttachementValueText");
            }
        }

        string rearUdderHeightValueText;
        public string RearUdderHeightValueText
        {
            get
            {
                return rearUdderHeightValueText;
            }

            set
            {
                rearUdderHeightValueText = value;
                OnPropertyChanged("RearUdderHeightValueText");
            }
        }

        string rearUdderWidthValueText;
        public string RearUdderWidthValueText
        {
            get
            {
                return rearUdderWidthValueText;
            }

            set
            {
                rearUdderWidthValueText = value;
                OnPropertyChanged("RearUdderWidthValueText");
            }
        }

        string udderCleftValueText;
        public string UdderCleftValueText
        {
            get
            {
                return udderCleftValueText;
            }

            set
            {
                udderCleftValueText = value;
                OnPropertyChanged("UdderCleftValueText");
            }
        }

        string udderDepthValueText;
        public string UdderDepthValueText
        {
            get
            {
                return udderDepthValueText;
            }

            set
            {
                udderDepthValueText = value;
                OnPropertyChanged("UdderDepthValueText");
            }
        }

        string frontTeatPlacementValueText;
        public string FrontTeatPlacementValueText
        {
            get
            {
                return frontTeatPlacementValueText;
            }

            set
            {
                frontTeatPlacementValueText = value;
                OnPropertyChanged("FrontTeatPlacementValueText");
            }
        }

        string rearTeatPlacementValueText;
        public string RearTeatPlacementValueText
        {
            get
            {
                return rearTeatPlacementValueText;
            }

            set
            {
                rearTeatPlacementValueText = value;
                OnPropertyChanged("RearTeatPlacementValueText");
            }
        }

        string teatLengthValueText;
        public string TeatLengthValueText
        {
            get
            {
                return teatLengthValueText;
            }

            set
            {
                teatLengthValueText = value;
                OnPropertyChanged("TeatLengthValueText");
            }
        }

        string rearTeatRearViewValueText;
        public string RearTeatRearViewValueText
        {
            get
            {
                return rearTeatRearViewValueText;
            }

            set
            {
                rearTeatRearViewValueText = value;
                OnPropertyChanged("RearTeatRearViewValueText");
            }
        }

        string rearTeatSideViewValueText;
        public string RearTeatSideViewValueText
        {
            get
            {
                return rearTeatSideViewValueText;
            }

            set
            {
                rearTeatSideViewValueText = value;
                OnPropertyChanged("RearTeatSideViewValueText");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Fills all bound data for one bull in a fixed sequence. Reordering the later steps
        /// changes what the rows contain, and calling it twice duplicates every collection row.
        /// </summary>
        public void SetConformationTraits(Models.Bull bull)
        {
            // SelectedBull is assigned before the favorite icon call, and that call comes before
            // everything else in this sequence.
            SelectedBull = bull;

            //Set bull's favorite icon image
            SetBullFavoriteIcon();

            // CurrentBull must be set here, ahead of SetBreedIndex and the builders, because they
            // read only CurrentBull and never the bull parameter.
            CurrentBull = bull;
            // Shows the name when it has text and falls back to the registration number when the
            // name is null or empty. The bull is dereferenced here without a check, so a null bull
            // throws at this line.
            ShortName = !string.IsNullOrEmpty(bull.Name) ? bull.Name : bull.RegistrationNumber;

            BreedCountryRegistrationNumber = bull.BreedCountryRegistrationNumber;
            // A null or empty NAAB code is displayed as the literal text N/A.
            NAABCode = !string.IsNullOrEmpty(bull?.NAABCode) ? bull.NAABCode : "N/A";
            // Sets IndexDisplayString and IndexValue from the breed. For an unrecognized breed
            // both keep whatever they held before.
            SetBreedIndex();
            // Appends breed-specific composite rows. Unknown breeds add none.
            AddCompositeRowstoCompositeTraitsCollectionBasedOnBreed();
            // Derived from the rows just added at 36 units each. Worked examples: HO gives 5 rows,
            // so 180. JE, XD and GU-like breeds give 2 or 3 rows, so 72 or 108. AY gives its
            // single blank row, so 36. An unknown breed gives 0.
            CompositeListViewHeight = CompositeTraits.Count * 36;

            // Must run before both chart builders. Each ConformationChartModel receives the
            // ValueText string at construction, so text set afterwards would not reach rows that
            // already exist.
            SetValueText();
            // Builds the gauge rows, which run from the teat traits up to Stature.
            AddRowsToChartData();
            // Builds the list rows, which use the reverse order of the gauge rows, from Stature
            // down to the teat traits.
            AddRowstoChartDataValuesAndDescriptors();
        }

        /// <summary>
        /// Sets all twenty ValueText properties. Each one uses the first translation key when the
        /// trait value is zero or positive and the second when it is negative. For example, Stature
        /// 0.0 gives Tall and Stature -0.4 gives Short in the default branch. Six traits are set
        /// the same way for every language, eleven depend on the language branch, and three more
        /// follow after the branches.
        /// </summary>
        private void SetValueText()
        {
            // Zero counts as the positive side in every comparison in this method, so a trait of
            // exactly 0 shows the first word.
            StrengthValueText = CurrentBull.Strength >= 0 ? TranslationHelper.Translate("Strong") : TranslationHelper.Translate("Frail");
            BodyDepthValueText = CurrentBull.BodyDepth >=0  ? TranslationHelper.Translate("Deep") : TranslationHelper.Translate("Shallow");
            DairyFormValueText = CurrentBull.DairyForm >= 0 ? TranslationHelper.Translate("OpenRib") : TranslationHelper.Translate("TightRib");
            RumpAngleValueText = CurrentBull.RumpAngle >= 0 ? TranslationHelper.Translate("Sloped") : TranslationHelper.Translate("HighPins");
            RearLegsSideViewValueText = CurrentBull.RearLegsSideView >= 0 ? TranslationHelper.Translate("Sickle") : TranslationHelper.Translate("Posty");
            RearLegsRearViewValueText = CurrentBull.RearLegsRearView >= 0 ? TranslationHelper.Translate("Straight") : TranslationHelper.Translate("HockIn");

            // For Russian language
            if (SettingsHelper.SelectedLanguage == new CultureInfo("ru-RU").Name)
            {
                // In this branch the positive side of ForeUdderAttachement and UdderCleft uses the
                // StrongAlternative key, while Strength above still uses the plain Strong key.
                ForeUdderAttachementValueText = CurrentBull.ForeUdderAttachement >= 0 ? TranslationHelper.Translate("StrongAlternative") : TranslationHelper.Translate("Loose");
                UdderCleftValueText = CurrentBull.UdderCleft >= 0 ? TranslationHelper.Translate("StrongAlternative") : TranslationHelper.Translate("Weak");
                // Stature's negative side uses ShortAlternative here, whereas TeatLength in this
                // branch uses the plain Short key.
                StatureValueText = CurrentBull.Stature >= 0 ? TranslationHelper.Translate("Tall") : TranslationHelper.Translate("ShortAlternative");
                ThurlWidthValueText = CurrentBull.ThurlWidth >= 0 ? TranslationHelper.Translate("Wide") : TranslationHelper.Translate("Narrow");
                FeetAndLegsScoreValueText = CurrentBull.FeetAndLegsScore >= 0 ? TranslationHelper.Translate("High") : TranslationHelper.Translate("Low");
                RearUdderHeightValueText = CurrentBull.RearUdderHeight >= 0 ? TranslationHelper.Translate("High") : TranslationHelper.Translate("Low");
                RearUdderWidthValueText = CurrentBull.RearUdderWidth >= 0 ? TranslationHelper.Translate("Wide") : TranslationHelper.Translate("Narrow");
                TeatLengthValueText = CurrentBull.TeatLength >= 0 ? TranslationHelper.Translate("Long") : TranslationHelper.Translate("Short");
                FootAngleValueText = CurrentBull.FootAngle >= 0 ? TranslationHelper.Translate("Steep") : TranslationHelper.Translate("Low");
                FrontTeatPlacementValueText = CurrentBull.FrontTeatPlacement >= 0 ? TranslationHelper.Translate("Close") : TranslationHelper.Translate("Wide");
                RearTeatPlacementValueText = CurrentBull.RearTeatPlacement >= 0 ? TranslationHelper.Translate("Close") : TranslationHelper.Translate("Wide");
            }
            else if (SettingsHelper.SelectedLanguage == new CultureInfo("es-MX").Name)
            {
                StatureValueText = CurrentBull.Stature >= 0 ? TranslationHelper.Translate("Tall") : TranslationHelper.Translate("ShortAlternative");
                // The positive side of ThurlWidth and RearUdderWidth uses WideAlternative here.
                // FrontTeatPlacement and RearTeatPlacement still use the plain Wide key for their
                // negative side.
                ThurlWidthValueText = CurrentBull.ThurlWidth >= 0 ? TranslationHelper.Translate("WideAlternative") : TranslationHelper.Translate("Narrow");
                FeetAndLegsScoreValueText = CurrentBull.FeetAndLegsScore >= 0 ? TranslationHelper.Translate("HighAlternative") : TranslationHelper.Translate("Low");
                // Only the negative word of RearUdderHeight uses LowAlternative here.
                // FeetAndLegsScore and FootAngle keep the plain Low key.
                RearUdderHeightValueText = CurrentBull.RearUdderHeight >= 0 ? TranslationHelper.Translate("High") : TranslationHelper.Translate("LowAlternative");
                RearUdderWidthValueText = CurrentBull.RearUdderWidth >= 0 ? TranslationHelper.Translate("WideAlternative") : TranslationHelper.Translate("Narrow");
                ForeUdderAttachementValueText = CurrentBull.ForeUdderAttachement >= 0 ? TranslationHelper.Translate("Strong") : TranslationHelper.Translate("Loose");
                UdderCleftValueText = CurrentBull.UdderCleft >= 0 ? TranslationHelper.Translate("Strong") : TranslationHelper.Translate("Weak");
                TeatLengthValueText = CurrentBull.TeatLength >= 0 ? TranslationHelper.Translate("Long") : TranslationHelper.Translate("Short");
                FootAngleValueText = CurrentBull.FootAngle >= 0 ? TranslationHelper.Translate("Steep") : TranslationHelper.Translate("Low");
                FrontTeatPlacementValueText = CurrentBull.FrontTeatPlacement >= 0 ? TranslationHelper.Translate("Close") : TranslationHelper.Translate("Wide");
                RearTeatPlacementValueText = CurrentBull.RearTeatPlacement >= 0 ? TranslationHelper.Translate("Close") : TranslationHelper.Translate("Wide");
            }
            //For Hungarian
            else if (SettingsHelper.SelectedLanguage == new CultureInfo("hu-HU").Name)
            {
                StatureValueText = CurrentBull.Stature >= 0 ? TranslationHelper.Translate("Tall") : TranslationHelper.Translate("Short");
                // FootAngle's negative side uses LowAlternative only in this branch. The other low
                // words use the plain key.
                FootAngleValueText = CurrentBull.FootAngle >= 0 ? TranslationHelper.Translate("Steep") : TranslationHelper.Translate("LowAlternative");
                TeatLengthValueText = CurrentBull.TeatLength >= 0 ? TranslationHelper.Translate("Long") : TranslationHelper.Translate("ShortAlternative");
                ThurlWidthValueText = CurrentBull.ThurlWidth >= 0 ? TranslationHelper.Translate("Wide") : TranslationHelper.Translate("Narrow");
                UdderCleftValueText = CurrentBull.UdderCleft >= 0 ? TranslationHelper.Translate("Strong") : TranslationHelper.Translate("Weak");
                FeetAndLegsScoreValueText = CurrentBull.FeetAndLegsScore >= 0 ? TranslationHelper.Translate("High") : TranslationHelper.Translate("Low");
                RearUdderHeightValueText = CurrentBull.RearUdderHeight >= 0 ? TranslationHelper.Translate("High") : TranslationHelper.Translate("Low");
                // The alternative narrow and wide keys apply only to negative RearUdderWidth and
                // to both teat placement traits in this language.
                RearUdderWidthValueText = CurrentBull.RearUdderWidth >= 0 ? TranslationHelper.Translate("Wide") : TranslationHelper.Translate("NarrowAlternative");
                FrontTeatPlacementValueText = CurrentBull.FrontTeatPlacement >= 0 ? TranslationHelper.Translate("Close") : TranslationHelper.Translate("WideAlternative");
                RearTeatPlacementValueText = CurrentBull.RearTeatPlacement >= 0 ? TranslationHelper.Translate("Close") : TranslationHelper.Translate("WideAlternative");
                ForeUdderAttachementValueText = CurrentBull.ForeUdderAttachement >= 0 ? TranslationHelper.Translate("Strong") : TranslationHelper.Translate("Loose");
            }
            // For Brazil  Portuguese language
            else if (SettingsHelper.SelectedLanguage == new CultureInfo("pt-BR").Name)
            {
                ForeUdderAttachementValueText = CurrentBull.ForeUdderAttachement >= 0 ? TranslationHelper.Translate("Strong") : TranslationHelper.Translate("Loose");
                UdderCleftValueText = CurrentBull.UdderCleft >= 0 ? TranslationHelper.Translate("Strong") : TranslationHelper.Translate("Weak");
                StatureValueText = CurrentBull.Stature >= 0 ? TranslationHelper.Translate("Tall") : TranslationHelper.Translate("Short");
                ThurlWidthValueText = CurrentBull.ThurlWidth >= 0 ? TranslationHelper.Translate("Wide") : TranslationHelper.Translate("Narrow");
                FeetAndLegsScoreValueText = CurrentBull.FeetAndLegsScore >= 0 ? TranslationHelper.Translate("High") : TranslationHelper.Translate("Low");
                TeatLengthValueText = CurrentBull.TeatLength >= 0 ? TranslationHelper.Translate("LongAlternative") : TranslationHelper.Translate("ShortAlternative");
                FootAngleValueText = CurrentBull.FootAngle >= 0 ? TranslationHelper.Translate("Steep") : TranslationHelper.Translate("Low");
                RearUdderHeightValueText = CurrentBull.RearUdderHeight >= 0 ? TranslationHelper.Translate("High") : TranslationHelper.Translate("Low");
                RearUdderWidthValueText = CurrentBull.RearUdderWidth >= 0 ? TranslationHelper.Translate("WideAlternative") : TranslationHelper.Translate("Narrow");
                FrontTeatPlacementValueText = CurrentBull.FrontTeatPlacement >= 0 ? TranslationHelper.Translate("Close") : TranslationHelper.Translate("Wide");
                RearTeatPlacementValueText = CurrentBull.RearTeatPlacement >= 0 ? TranslationHelper.Translate("Close") : TranslationHelper.Translate("Wide");
            }
            else
            {
                ForeUdderAttachementValueText = CurrentBull.ForeUdderAttachement >= 0 ? TranslationHelper.Translate("Strong") : TranslationHelper.Translate("Loose");
                UdderCleftValueText = CurrentBull.UdderCleft >= 0 ? TranslationHelper.Translate("Strong") : TranslationHelper.Translate("Weak");
                StatureValueText = CurrentBull.Stature >= 0 ? TranslationHelper.Translate("Tall") : TranslationHelper.Translate("Short");
                ThurlWidthValueText = CurrentBull.ThurlWidth >= 0 ? TranslationHelper.Translate("Wide") : TranslationHelper.Translate("Narrow");
                FeetAndLegsScoreValueText = CurrentBull.FeetAndLegsScore >= 0 ? TranslationHelper.Translate("High") : TranslationHelper.Translate("Low");
                TeatLengthValueText = CurrentBull.TeatLength >= 0 ? TranslationHelper.Translate("Long") : TranslationHelper.Translate("Short");
                FootAngleValueText = CurrentBull.FootAngle >= 0 ? TranslationHelper.Translate("Steep") : TranslationHelper.Translate("Low");
                RearUdderHeightValueText = CurrentBull.RearUdderHeight >= 0 ? TranslationHelper.Translate("High") : TranslationHelper.Translate("Low");
                RearUdderWidthValueText = CurrentBull.RearUdderWidth >= 0 ? TranslationHelper.Translate("Wide") : TranslationHelper.Translate("Narrow");
                FrontTeatPlacementValueText = CurrentBull.FrontTeatPlacement >= 0 ? TranslationHelper.Translate("Close") : TranslationHelper.Translate("Wide");
                RearTeatPlacementValueText = CurrentBull.RearTeatPlacement >= 0 ? TranslationHelper.Translate("Close") : TranslationHelper.Translate("Wide");
            }

            // These three traits are set the same way in every language. For UdderDepth a value of
            // zero or more reads Shallow and a negative value reads Deep, which is the reverse of
            // BodyDepth above.
            UdderDepthValueText = CurrentBull.UdderDepth >= 0 ? TranslationHelper.Translate("Shallow") : TranslationHelper.Translate("Deep");
            RearTeatRearViewValueText = CurrentBull.RearTeatRearView >= 0 ? TranslationHelper.Translate("Close") : TranslationHelper.Translate("Wide");
            // RearTeatSideView maps zero or more to Back and negatives to Close. RearTeatRearView
            // maps zero or more to Close and negatives to Wide.
            RearTeatSideViewValueText = CurrentBull.RearTeatSideView >= 0 ? TranslationHelper.Translate("Back") : TranslationHelper.Translate("Close");

        }


        /// <summary>
        /// Setting up collection of data for CompositeTraits to be use in Conformation profile page bindable listview (list of non-1-9 trait values)
        /// </summary>
        public void AddCompositeRowstoCompositeTraitsCollectionBasedOnBreed()
        {
            // The breed code is matched case-sensitively against exact strings. A breed outside
            // these seven cases, including null, matches nothing and adds no rows, because the
            // switch has no default.
            switch (CurrentBull.Breed)
            {
                // HO gets five rows: PTAT with reliability, then the udder, body size, dairy and
                // feet-and-legs composites.
                case "HO":
                    // The HO PTAT value uses the Convert overload that takes a bool, while the
                    // other breeds pass 2. The third argument builds a reliability caption such as
                    // the translated Rel followed by 85%.
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("PTAT"),
                                DoublePrefaceConverter.Convert(CurrentBull.PredictedTransmittingAbilityType, true).ToString(),
                                string.Format("{0} {1}%", TranslationHelper.Translate("Rel"), CurrentBull.PredictedTransmittingAbilityTypeReliability)));
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("UdderComposite"), DoublePrefaceConverter.Convert(CurrentBull.UdderComposite, 2).ToString()));
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("BodySizeComposite"), DoublePrefaceConverter.Convert(CurrentBull.BodySizeComposite, 2).ToString()));
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("DairyComposite"), DoublePrefaceConverter.Convert(CurrentBull.DairyComposite, 2).ToString()));
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("FeetAndLegComposite"), DoublePrefaceConverter.Convert(CurrentBull.FeetAndLegComposite,2).ToString()));
                    break;
                // JE gets PTAT plus one udder index row, which makes 2 rows and 72 units of list
                // height.
                case "JE":
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("PTAT"),
                        DoublePrefaceConverter.Convert(CurrentBull.PredictedTransmittingAbilityType,2).ToString(),
                        string.Format("{0} {1}%", TranslationHelper.Translate("Rel"), CurrentBull.PredictedTransmittingAbilityTypeReliability)));
                    // The label switches to the URUI key for unregistered bulls. The value is
                    // JerseyUdderIndex either way and is passed to Convert with 1 instead of 2.
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(CurrentBull.IsUnregistered ? TranslationHelper.Translate("URUI") : TranslationHelper.Translate("JerseyUdderIndex"), DoublePrefaceConverter.Convert(CurrentBull.JerseyUdderIndex, 1).ToString()));
                    break;
                // BS gets three rows: PTAT, the udder composite and Mobility.
                case "BS":
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("PTAT"),
                        DoublePrefaceConverter.Convert(CurrentBull.PredictedTransmittingAbilityType, 2).ToString(),
                        string.Format("{0} {1}%", TranslationHelper.Translate("Rel"), CurrentBull.PredictedTransmittingAbilityTypeReliability)));
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("UdderComposite"), DoublePrefaceConverter.Convert(CurrentBull.UdderComposite, 2).ToString()));
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("Mobility"), DoublePrefaceConverter.Convert(CurrentBull.Mobility, 1).ToString()));
                    break;
                case "GU":
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("PTAT"),
                        DoublePrefaceConverter.Convert(CurrentBull.PredictedTransmittingAbilityType, 2).ToString(),
                        string.Format("{0} {1}%", TranslationHelper.Translate("Rel"), CurrentBull.PredictedTransmittingAbilityTypeReliability)));
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("UdderComposite"), DoublePrefaceConverter.Convert(CurrentBull.UdderComposite, 2).ToString()));
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("FeetAndLegComposite"), DoublePrefaceConverter.Convert(CurrentBull.FeetAndLegComposite, 2).ToString()));
                    break;
                // AY adds a single row with empty label and value, so the list keeps one row,
                // which is 36 units high.
                case "AY":
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(string.Empty, string.Empty));
                    break;
                case "MS":
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("PTAT"),
                        DoublePrefaceConverter.Convert(CurrentBull.PredictedTransmittingAbilityType, 2).ToString(),
                        string.Format("{0} {1}%", TranslationHelper.Translate("Rel"), CurrentBull.PredictedTransmittingAbilityTypeReliability)));
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("UdderComposite"), DoublePrefaceConverter.Convert(CurrentBull.UdderComposite, 2).ToString()));
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("FeetAndLegComposite"), DoublePrefaceConverter.Convert(CurrentBull.FeetAndLegComposite, 2).ToString()));
                    break;
                // XD is built exactly like JE, including the URUI label for unregistered bulls.
                case "XD":
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("PTAT"),
                        DoublePrefaceConverter.Convert(CurrentBull.PredictedTransmittingAbilityType, 2).ToString(),
                        string.Format("{0} {1}%", TranslationHelper.Translate("Rel"), CurrentBull.PredictedTransmittingAbilityTypeReliability)));
                    CompositeTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(CurrentBull.IsUnregistered ? TranslationHelper.Translate("URUI") : TranslationHelper.Translate("JerseyUdderIndex"), DoublePrefaceConverter.Convert(CurrentBull.JerseyUdderIndex, 1).ToString()));
                    break;
            }
        }

        /// <summary>
        /// Setting the displayString and value to be bound to TPI and JPI
        /// </summary>
        public void SetBreedIndex()
        {
            //Set the displayString and value to be bound to TPI and JPI
            try
            {

                // Each breed chooses a label key and a nullable index. GetValueOrDefault turns a
                // missing index into 0. GU and AY share the PTI key, and BS and MS share PPR.
                switch (CurrentBull.Breed)
                {
                    //TPI
                    case "HO":
                        IndexDisplayString = TranslationHelper.Translate("TPI");
                        IndexValue = CurrentBull.TPI.GetValueOrDefault();
                        break;
                    //JPI
                    case "JE":
                        // JE and XD use the URPI label for unregistered bulls, but the value still
                        // comes from JPI.
                        IndexDisplayString = CurrentBull.IsUnregistered ? TranslationHelper.Translate("URPI") : TranslationHelper.Translate("JPI");
                        IndexValue = (CurrentBull?.JPI).GetValueOrDefault();
                        break;
                    //PPR
                    case "BS":
                        IndexDisplayString = TranslationHelper.Translate("PPR");
                        IndexValue = CurrentBull.PPR.GetValueOrDefault();
                        break;
                    //PTI
                    case "GU":
                        IndexDisplayString = TranslationHelper.Translate("PTI");
                        IndexValue = CurrentBull.PTI.GetValueOrDefault();
                        break;
                    //PTI
                    case "AY":
                        IndexDisplayString = TranslationHelper.Translate("PTI");
                        IndexValue = CurrentBull.PTI.GetValueOrDefault();
                        break;
                    //PPR
                    case "MS":
                        IndexDisplayString = TranslationHelper.Translate("PPR");
                        IndexValue = CurrentBull.PPR.GetValueOrDefault();
                        break;
                    //JPI
                    case "XD":
                        IndexDisplayString = CurrentBull.IsUnregistered ? TranslationHelper.Translate("URPI") : TranslationHelper.Translate("JPI");
                        IndexValue = CurrentBull.JPI.GetValueOrDefault();
                        break;
                }

            }
            catch (Exception e)
            {
                e.GetBaseException();
                throw;
            }
        }

        /// <summary>
        /// Rows bound to the radial gauge charts, filled by AddRowsToChartData.
        /// </summary>
        ObservableCollection<ConformationChartModel> chartData;
        public ObservableCollection<ConformationChartModel> ChartData
        {
            get
            {
                return chartData;
            }

            set
            {
                chartData = value;
                OnPropertyChanged("ChartData");
            }
        }

        /// <summary>
        /// Rows bound to the trait list on the detail page, filled by
        /// AddRowstoChartDataValuesAndDescriptors in the reverse order of ChartData.
        /// </summary>
        ObservableCollection<ConformationChartModel> chartDataValuesAndDescriptors;
        public ObservableCollection<ConformationChartModel> ChartDataValuesAndDescriptors
        {
            get
            {
                return chartDataValuesAndDescriptors;
            }

            set
            {
                chartDataValuesAndDescriptors = value;
                OnPropertyChanged("ChartDataValuesAndDescriptors");
            }
        }

        /// <summary>
        /// Setting up collection of data for ChartData to be use in conformation detail Radial Gauge Charts
        /// </summary>
        public void AddRowsToChartData()
        {

            // Rows are appended in display order, and breed tests insert extra traits at fixed
            // points. Row counts per breed: HO 18, JE and XD 16, GU 16, BS 15, AY and MS 15, and
            // any other breed gets only the 14 common traits.
            if(CurrentBull.Breed == "JE" || CurrentBull.Breed == "XD")
            {
                // Only JE and XD get the two rear teat view rows, and they come first, rear view
                // before side view.
                ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("RearTeatRearView"), CurrentBull.RearTeatRearView, RearTeatRearViewValueText, 2));
                ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("RearTeatSideView"), CurrentBull.RearTeatSideView, RearTeatSideViewValueText, 2));
                
            }
            // The final argument 2 is passed the same way to every row built in this file.
            ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("TeatLength"), CurrentBull.TeatLength, TeatLengthValueText, 2));

            // RearTeatPlacement appears only for HO, placed between TeatLength and
            // FrontTeatPlacement.
            if (CurrentBull.Breed == "HO")
            {
                ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("RearTeatPlacement"), CurrentBull.RearTeatPlacement, RearTeatPlacementValueText, 2));
            }
            ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("FrontTeatPlacement"), CurrentBull.FrontTeatPlacement, FrontTeatPlacementValueText, 2));
            ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("UdderDepth"), CurrentBull.UdderDepth, UdderDepthValueText, 2));
            ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("UdderCleft"), CurrentBull.UdderCleft, UdderCleftValueText, 2));
            ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("RearUdderWidth"), CurrentBull.RearUdderWidth, RearUdderWidthValueText, 2));
            ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("RearUdderHeight"), CurrentBull.RearUdderHeight, RearUdderHeightValueText, 2));
            ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("ForeUdderAttachement"), CurrentBull.ForeUdderAttachement, ForeUdderAttachementValueText, 2));


            // FeetAndLegsScore is an HO-only row, placed just before FootAngle.
            if (CurrentBull.Breed == "HO")
            {
                ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("FeetAndLegsScore"), CurrentBull.FeetAndLegsScore, FeetAndLegsScoreValueText, 2));
            }
            ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("FootAngle"), CurrentBull.FootAngle, FootAngleValueText, 2));
            // RearLegsRearView is shown for HO, BS and GU, and is left out for JE, XD, AY and MS.
            if(CurrentBull.Breed == "HO" || CurrentBull.Breed == "BS" || CurrentBull.Breed == "GU")
            {
                ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("RearLegsRearView"), CurrentBull.RearLegsRearView, RearLegsRearViewValueText, 2));
            }
            ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("RearLegsSideView"), CurrentBull.RearLegsSideView, RearLegsSideViewValueText, 2));
            ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("ThurlWidth"), CurrentBull.ThurlWidth, ThurlWidthValueText, 2));
            ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("RumpAngle"), CurrentBull.RumpAngle, RumpAngleValueText, 2));
            ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("DairyForm"), CurrentBull.DairyForm, DairyFormValueText, 2));


            // BodyDepth is shown for HO, GU, AY and MS only, so BS, JE and XD skip it.
            if (CurrentBull.Breed == "HO" || CurrentBull.Breed == "GU" || CurrentBull.Breed == "AY" || CurrentBull.Breed == "MS")
            {
                ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("BodyDepth"), CurrentBull.BodyDepth, BodyDepthValueText, 2));
            }
            ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("Strength"), CurrentBull.Strength, StrengthValueText, 2));
            ChartData.Add(new ConformationChartModel(TranslationHelper.Translate("Stature"), CurrentBull.Stature, StatureValueText, 2));

            // ObservableCollection already raises a collection change for each Add. This extra
            // notice tells bindings watching the ChartData property to read it again as a whole.
            OnPropertyChanged("ChartData");
        }

        /// <summary>
        /// Setting up collection of data for non-1-9 listview in detail conformation page
        /// </summary>
        public void AddRowstoChartDataValuesAndDescriptors()
        {
            // Starts at Stature and ends at the teat traits, the reverse of ChartData. The same
            // breed rules decide BodyDepth, RearLegsRearView, FeetAndLegsScore and
            // RearTeatPlacement.
            ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("Stature"), CurrentBull.Stature, StatureValueText, 2));
            ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("Strength"), CurrentBull.Strength, StrengthValueText, 2));

            if (CurrentBull.Breed == "HO" || CurrentBull.Breed == "GU" || CurrentBull.Breed == "AY" || CurrentBull.Breed == "MS")
            {
                ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("BodyDepth"), CurrentBull.BodyDepth, BodyDepthValueText, 2));
            }
            ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("DairyForm"), CurrentBull.DairyForm, DairyFormValueText, 2));
            ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("RumpAngle"), CurrentBull.RumpAngle, RumpAngleValueText, 2));
            ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("ThurlWidth"), CurrentBull.ThurlWidth, ThurlWidthValueText, 2));
            ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("RearLegsSideView"), CurrentBull.RearLegsSideView, RearLegsSideViewValueText, 2));
            if (CurrentBull.Breed == "HO" || CurrentBull.Breed == "BS" || CurrentBull.Breed == "GU")
            {
                ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("RearLegsRearView"), CurrentBull.RearLegsRearView, RearLegsRearViewValueText, 2));
            }
            ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("FootAngle"), CurrentBull.FootAngle, FootAngleValueText, 2));
            if (CurrentBull.Breed == "HO")
            {
                ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("FeetAndLegsScore"), CurrentBull.FeetAndLegsScore, FeetAndLegsScoreValueText, 2));
            }
          
            ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("ForeUdderAttachement"), CurrentBull.ForeUdderAttachement, ForeUdderAttachementValueText, 2));
            ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("RearUdderHeight"), CurrentBull.RearUdderHeight, RearUdderHeightValueText, 2));
            ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("RearUdderWidth"), CurrentBull.RearUdderWidth, RearUdderWidthValueText, 2));
            
            ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("UdderCleft"), CurrentBull.UdderCleft, UdderCleftValueText, 2));
            ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("UdderDepth"), CurrentBull.UdderDepth, UdderDepthValueText, 2));
            ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("FrontTeatPlacement"), CurrentBull.FrontTeatPlacement, FrontTeatPlacementValueText, 2));
            if (CurrentBull.Breed == "HO")
            {
                ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("RearTeatPlacement"), CurrentBull.RearTeatPlacement, RearTeatPlacementValueText, 2));
            }
            
            ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("TeatLength"), CurrentBull.TeatLength, TeatLengthValueText, 2));
            // Here only JE gets the two rear teat view rows, side view before rear view. An XD
            // bull therefore has 16 gauge rows but 14 list rows.
            if(CurrentBull.Breed == "JE")
            {
                ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("RearTeatSideView"), CurrentBull.RearTeatSideView, RearTeatSideViewValueText, 2));
                ChartDataValuesAndDescriptors.Add(new ConformationChartModel(TranslationHelper.Translate("RearTeatRearView"), CurrentBull.RearTeatRearView, RearTeatRearViewValueText, 2));
            }
            // Sends one property-level notice after all rows are in place, as AddRowsToChartData
            // does for ChartData.
            OnPropertyChanged("ChartDataValuesAndDescriptors");
        }

        #endregion

    }
}
