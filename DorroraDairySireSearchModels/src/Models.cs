/*
 * Holds the app's data models: SQLite table records that share a string primary key and
 * timestamps, plus JSON-shaped bull header and trait-range types, semen-type and cover-image
 * enums, call-to-action constants and an enum extension that reads display labels from Description
 * attributes. Properties marked JsonIgnore are kept out of Newtonsoft serialization while still
 * living on the model.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using SQLite;
using System.Linq;
using System.Reflection;

namespace Dorrora.DairySireSearch.Models
{
	#region Database models

	/// <summary>
	/// Base for most table records: the string Id is the SQLite primary key, so derived rows are
	/// matched by Id rather than by any generated number.
	/// </summary>
	public class ModelBase
	{
		[PrimaryKey]
		public string Id { get; set; }

		public DateTimeOffset? UpdatedAt { get; set; }

		public DateTimeOffset? CreatedAt { get; set; }

		public byte[] Version { get; set; }
	}

	public class DocumentExport : ModelBase
	{
		public string Name { get; set; }

		public string UserId { get; set; }

		public bool IsCoverSheetIncluded { get; set; }

		public bool IsSummaryIncluded { get; set; }

		public bool IsBullListIncluded { get; set; }

		public bool IsIndividualBullDetailsIncluded { get; set; }

		public bool IsPricingIncluded { get; set; }

		public DateTimeOffset CreatedDate { get; set; }

		/// <summary>
		/// Left out of JSON serialization, so an exported or received document carries its bull
		/// rows only if they are sent separately.
		/// </summary>
		[JsonIgnore]
		public virtual List<DocumentExportBull> Bulls { get; set; }

		public string Title { get; set; }

		public string Subtitle { get; set; }

		public string PersonalMessage { get; set; }

		public string ProposedBy { get; set; }

		public string PhoneNumber { get; set; }

		public string EmailAddress { get; set; }

		public string OrganizationName { get; set; }

		public string CoverImage { get; set; }

		public string CurrencyCode { get; set; }

		public double DiscountPercent { get; set; }
	}

	public class DocumentExportBull : ModelBase
	{
		public string PDFExportId { get; set; }

		public string UserId { get; set; }

		public string BullKey { get; set; }

		public decimal? Price { get; set; }

		public decimal? Units { get; set; }

		public SemenTypes SemenType { get; set; }

		/// <summary>
		/// Kept out of JSON, so this flag does not travel with serialized bull rows.
		/// </summary>
		[JsonIgnore]
		public bool ShouldAdjustPrice { get; set; }
	}

	public class SavedFilter : ModelBase
	{
		public string UserId { get; set; }

		public string SavedFilterName { get; set; }

		public string SavedFilterString { get; set; }
	}

	public class SavedFavoriteBullList : ModelBase
	{
		public string UserId { get; set; }

		public string SavedFavoriteBullListName { get; set; }

		public string SavedFavoriteBullListString { get; set; }

		[JsonIgnore]
		public bool IsSelected { get; set; }
	}

	/// <summary>
	/// Does not derive from ModelBase: SQLite assigns the integer Id on insert, so a new instance
	/// should be inserted with Id left at zero.
	/// </summary>
	public class FavoriteBullListModel
	{
		[AutoIncrement, PrimaryKey]
		public int Id { get; set; }

		public string ListName { get; set; }

		public string FavoriteBulls { get; set; }

		public bool IsSelected { get; set; }
	}

	public class NewsItemDetail : ModelBase
	{
		public string Title { get; set; }

		public string Description { get; set; }

		public string LongDescription { get; set; }

		public string ImageURL { get; set; }

		public byte[] Image { get; set; }

		public string CallToAction { get; set; }

		public string CallToActionParameter { get; set; }

		public string Language { get;set;}

		public bool NotificationSent { get; set; }

		public bool Deleted { get; set; }
	}

	/// <summary>
	/// Pins the SQLite table name to "UserDetail" regardless of how the class name might be mapped.
	/// </summary>
	[Table("UserDetail")]
	public class UserDetail : ModelBase
	{
		public string UserId { get; set; }

		public string Name { get; set; }

		public string PhoneNumber { get; set; }

		public string EmailAddress { get; set; }

		public string Location { get; set; }

		public string OrganizationName { get; set; }

		public string SettingsString { get; set; }

		public string LoginEmailAddress { get; set; }

        /// <summary>
        /// A null, empty or whitespace SettingsString is replaced by "{}", so the result is an
        /// empty dictionary rather than a failure; for example {"a":"b"} yields one entry a→b,
        /// while malformed JSON makes Newtonsoft throw.
        /// </summary>
        public Dictionary<string, string> GetDeserializedSettings()
        {
            var settingsObject = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(string.IsNullOrWhiteSpace(SettingsString) ? "{}" : SettingsString);

            return settingsObject;
        }
	}

	public class MarketingList : ModelBase
	{
		public string Name { get; set; }

		/// <summary>
		/// Default language that will be used by proposal
		/// </summary>
		public string DefaultLanguageCode { get; set; }

		/// <summary>
		/// Should the additional VIP bulls be displayed
		/// </summary>
		public bool DisplayVIPBulls { get; set; }
	}

	public class MarketingListBull : ModelBase
	{
		public string BullKey { get; set; }

		public string NAABCode { get; set; }

		public string MarketingListId { get; set; }
	}

	public class Log : ModelBase
	{
		public string UserId { get; set; }

		public string AppVersion { get; set; }

		public string Idiom { get; set; }

		public string Platform { get; set; }

		public string Message { get; set; }

		public DateTime LogDateTime { get; set; }
	}

	#endregion

	#region Other Models

	public class BullHeaderDetail
	{
		/// <summary>
		/// Null-valued properties are omitted from serialized JSON instead of being written as
		/// null.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string BullKey { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string BullCode { get; set; } //NAAB Code.

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Breed { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Country { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string RegistrationNumber { get; set; } //Rs #.

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string ShortName { get; set; } //BullName.

		/// <summary>
		/// Breed, Country and RegistrationNumber are joined with no separator; e.g. ShortName "X",
		/// BullCode "1", Breed "HO", Country "USA", RegistrationNumber "123" gives "X, 1,
		/// HOUSA123", and null parts become empty text.
		/// </summary>
		public override string ToString()
		{
			return $"{ShortName}, {BullCode}, {Breed}{Country}{RegistrationNumber}";
		}
	}

	public class BullTraitMinMaxDetail : ModelBase
	{
		public string Trait { get; set; }

		public double? MinValue { get; set; }

		public double? MaxValue { get; set; }

		public double? Interval { get; set; }
	}

	#endregion

	/// <summary>
	/// The numeric values double as codes, while the Description text is the label GetDescription
	/// returns, e.g. Conventional gives "Conv".
	/// </summary>
	public enum SemenTypes
	{
		[Description("Conv")] Conventional = 0,

		[Description("501")] _501 = 501,

		[Description("601")] _601 = 601
	}

	public enum CoverImageOptions
	{
		A,
		B,
		C,
		D,
		E,
		F,
		G
	}

	#region Additional Features Models

	public class CallToActions
	{
		public const string NavigateToURL = "NavigateToURL";
		public const string NavigateToBull = "NavigateToBull";

		/// <summary>
		/// Builds a fresh list on every read, so a caller changing it does not affect later
		/// callers; NavigateToBull comes first.
		/// </summary>
		public static List<string> GetListOfActions
		{
			get
			{
				return new List<string> { NavigateToBull, NavigateToURL };
			}
		}

		/// <summary>
		/// Any unrecognised action, including null, falls to the default branch and returns an
		/// empty string.
		/// </summary>
		public static string GetUserText(string action)
		{
			switch (action)
			{
				case NavigateToURL:
					return "Navigate To URL";
				case NavigateToBull:
					return "Navigate To Bull";
				default:
					return "";
			}
		}
	}

	#endregion

	public static class EnumExtensions
	{
		/// <summary>
		/// Scans the enum's public static fields for the one whose value equals the argument;
		/// Single throws if no member matches, such as an undefined number cast to the enum, or if
		/// two members share that value. Without a Description attribute the name is used, so
		/// CoverImageOptions.A gives "A".
		/// </summary>
		public static string GetDescription(this Enum value)
		{
			FieldInfo field = value.GetType().GetFields(BindingFlags.Static | BindingFlags.Public).
				Single(x => x.GetValue(null).Equals(value));

			DescriptionAttribute attribute =
				(DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));

			return attribute?.Description ?? value.ToString();
		}
	}
}
