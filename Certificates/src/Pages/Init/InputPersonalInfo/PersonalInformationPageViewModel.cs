/*
 * Collects a user's name, birth year and gender during onboarding, validates each field and
 * exposes border colors so the view can mark bad input. The fields start from the app service's
 * current user. Each setter or gender tap raises change notifications for the validity and color
 * properties that depend on it. Continue splits the name, writes all three fields back to the
 * current user, then navigates to the journey page when the current course has no intro video
 * link, otherwise to the next onboarding page.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using AsyncAwaitBestPractices;
using Certificates.Services;
using Prism.Navigation;
using Shared;
using Xamarin.Forms;

namespace Certificates.Pages.Init.InputPersonalInfo
{
	public class PersonalInformationPageViewModel : BasePageViewModel
	{
		private string _name;
		private string _birthYear;
		private Gender _gender;
		private Color _validInputColor = Color.FromHex("#2B809D");
		private Color _invalidInputColor = Color.FromHex("#FFFF4500");
		private AppService _appService;
		private readonly INavigationService _navigationService;

		public ICommand ContinueCommand { get; }
		public ICommand GenderTappedMale { get; }
		public ICommand GenderTappedFemale { get; }
		public ICommand GenderTappedOther { get; }

		/// <summary>
		/// All three fields must pass, and the gender must not be the SelectGender placeholder
		/// value.
		/// </summary>
		public bool IsValid
		{
			get
			{
				if (String.IsNullOrEmpty(_name))
				{
					return false;
				}
				if (!IsValidBirthYear)
				{
					return false;
				}
				if (_gender == Gender.SelectGender)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Accepts only integer text from 1900 through five years before the current UTC year, so
		/// if that year is Y, Y-5 passes and Y-4 fails; empty or non-numeric text fails.
		/// </summary>
		public bool IsValidBirthYear
		{
			get
			{
				if (!int.TryParse(_birthYear, out var year))
				{
					return false;
				}
				if (year < 1900)
				{
					return false;
				}
				if (year > DateTime.UtcNow.Year - 5)
				{
					return false;
				}
				return true;
			}
		}

		public Color NameBorderColor =>
			String.IsNullOrEmpty(_name) ? _invalidInputColor : _validInputColor;

		public Color BirthYearBorderColor =>
			IsValidBirthYear ? _validInputColor : _invalidInputColor;

		public Color GenderBorderColor =>
			_gender == Gender.SelectGender ? _invalidInputColor : _validInputColor;

		public string Name
		{
			get => _name;
			set
			{
				_name = value;
				RaisePropertyChanged(nameof(Name));
				RaisePropertyChanged(nameof(IsValid));
				RaisePropertyChanged(nameof(NameBorderColor));
			}
		}

		/// <summary>
		/// The validity flag and border color are derived from this text, so both are re-raised on
		/// every change.
		/// </summary>
		public string BirthYear
		{
			get => _birthYear;
			set
			{
				_birthYear = value;
				RaisePropertyChanged(nameof(BirthYear));
				RaisePropertyChanged(nameof(IsValid));
				RaisePropertyChanged(nameof(IsValidBirthYear));
				RaisePropertyChanged(nameof(BirthYearBorderColor));
			}
		}

		public bool IsMale =>_gender == Gender.Male;
		public bool IsFemale => _gender == Gender.Female;
		public bool IsOther  => _gender == Gender.Other;

		public PersonalInformationPageViewModel(AppService appService, INavigationService navigationService) : base(navigationService)
		{
			ContinueCommand = new Command(ContinueExecute);
			_appService = appService;
			_navigationService = navigationService;

			GenderTappedMale = new Command(() =>
			{
				SelectGender(Gender.Male);
			});
			GenderTappedFemale = new Command(() =>
			{
				SelectGender(Gender.Female);
			});
			GenderTappedOther = new Command(() =>
			{
				SelectGender(Gender.Other);
			});

			Name = appService.CurrentUser.DisplayName;
			SelectGender(appService.CurrentUser.Gender);
			// A stored year of zero or less is shown as empty text, which keeps the field invalid
			// until the user edits it.
			BirthYear = appService.CurrentUser.BirthYear > 0 ? appService.CurrentUser.BirthYear.ToString() : "";
		}

		/// <summary>
		/// The only place _gender changes; all three flags are raised so the view shows just one
		/// choice as selected.
		/// </summary>
		private void SelectGender(Gender gender)
		{
			_gender = gender;
			RaisePropertyChanged(nameof(IsValid));
			RaisePropertyChanged(nameof(IsMale));
			RaisePropertyChanged(nameof(IsFemale));
			RaisePropertyChanged(nameof(IsOther));
			RaisePropertyChanged(nameof(GenderBorderColor));
		}

		private class FullName
		{
			public string First;
			public string Middle;
			public string Last;
		}

		/// <summary>
		/// Splits on single spaces, so "Ana Maria de Souza" gives First "Ana", Middle "Maria de",
		/// Last "Souza". One word sets only First. Doubled spaces produce empty parts that end up
		/// in Middle.
		/// </summary>
		private FullName ParseName(string name)
		{
			var parts = (name ?? "").Split(' ');
			var n = new FullName();
			if (parts.Length > 0)
			{
				n.First = parts[0].Trim();
			}
			if (parts.Length > 1)
			{
				n.Last = parts.Last();
			}
			if (parts.Length > 2)
			{
				n.Middle = String.Join(" ", parts.Skip(1).Take(parts.Length - 2));
			}
			return n;
		}

		private void ContinueExecute()
		{
			// Trimming first keeps leading or trailing spaces from producing an empty First or
			// Last part.
			var name = ParseName(_name.Trim());
			_appService.CurrentUser.FirstName = name.First;
			_appService.CurrentUser.MiddleName = name.Middle;
			_appService.CurrentUser.LastName = name.Last;
			// If the text is not a number, year stays 0.
			int.TryParse(_birthYear, out var year);
			_appService.CurrentUser.BirthYear = year;
			_appService.CurrentUser.Gender = _gender;

			// skip the intro video if the course has none
			var nextPage = String.IsNullOrEmpty(_appService.CurrentCourse.IntroVideoLink) ? "JourneyPage" : nameof(PersonalInformationPage).GetNextOnboardingPage();
			// Navigation runs fire-and-forget, so the command returns without waiting for the page
			// change.
			_navigationService.TryNavigateAsync(nextPage).SafeFireAndForget();
		}
	}
}
