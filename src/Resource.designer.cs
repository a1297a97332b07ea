#pragma warning disable 1591

namespace ProEventsApp {
	
	
	/// <summary>
	/// Class containing all references to resources
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		public partial class Animation {
			
			// aapt resource value: 0x7f050000
			public const int slide_in_right = 2130968576;
			
			// aapt resource value: 0x7f050001
			public const int slide_out_left = 2130968577;
			
			// aapt resource value: 0x7f050002
			public const int slide_right = 2130968578;
			
			// aapt resource value: 0x7f050003
			public const int slide_up = 2130968579;
			
			static Animation() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}
		
		public partial class Array {
			
			// aapt resource value: 0x7f060000
			public const int county = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int professions = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int categories = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int category_array = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int Category_arrays = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int Catherock_arrays = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int Counties = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int usercategory_array = 2131099655;
			
			static Array() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}
		
		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f080000
			public const int WhiteOp50 = 2131230720;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int btnSignInStyle = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int btnSignUpStyle = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int edit_text_style = 2130837506;

			// aapt resource value: 0x7f020003
			public const int ic_arrow_back = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int round_style = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int border = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int Entertxt = 2130837510;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f0b0068
			public const int Cancel = 2131230824;
			
			// aapt resource value: 0x7f0b0056
			public const int CancelEvent = 2131230806;
			
			// aapt resource value: 0x7f0b0088
			public const int CancelWFE = 2131230856;
			
			// aapt resource value: 0x7f0b0067
			public const int Details = 2131230823;
			
			// aapt resource value: 0x7f0b0054
			public const int EditEvent = 2131230804;
			
			// aapt resource value: 0x7f0b0066
			public const int Follow = 2131230822;
			
			// aapt resource value: 0x7f0b0086
			public const int FollowVPM = 2131230854;
			
			// aapt resource value: 0x7f0b0087
			public const int FollowWFE = 2131230855;
			
			// aapt resource value: 0x7f0b0055
			public const int SendNotification = 2131230805;
			
			// aapt resource value: 0x7f0b000d
			public const int Unfollow = 2131230733;
			
			// aapt resource value: 0x7f0b000c
			public const int ViewProfile = 2131230732;

			// aapt resource value: 0x7f0b0085
			public const int ViewVPM = 2131230853;
			
			// aapt resource value: 0x7f0b0084
			public const int btnBackViewEvents = 2131230852;
			
			// aapt resource value: 0x7f0b0022
			public const int btnConfirm = 2131230754;
			
			// aapt resource value: 0x7f0b0072
			public const int btnConfirmUE = 2131230834;
			
			// aapt resource value: 0x7f0b0003
			public const int btnConnections = 2131230723;
			
			// aapt resource value: 0x7f0b0032
			public const int btnCreate = 2131230770;
			
			// aapt resource value: 0x7f0b0019
			public const int btnDate = 2131230745;
			
			// aapt resource value: 0x7f0b006d
			public const int btnDateU = 2131230829;
			
			// aapt resource value: 0x7f0b0025
			public const int btnDialogSignin = 2131230757;
			
			// aapt resource value: 0x7f0b0027
			public const int btnDialogSignup = 2131230759;
			
			// aapt resource value: 0x7f0b0002
			public const int btnEvents = 2131230722;
			
			// aapt resource value: 0x7f0b0001
			public const int btnHome = 2131230721;
			
			// aapt resource value: 0x7f0b0004
			public const int btnLogout = 2131230724;
			
			// aapt resource value: 0x7f0b0007
			public const int btnNearby = 2131230727;
			
			// aapt resource value: 0x7f0b0063
			public const int btnSave = 2131230819;
			
			// aapt resource value: 0x7f0b007a
			public const int btnSaveU = 2131230842;
			
			// aapt resource value: 0x7f0b000a
			public const int btnSeachUsers = 2131230730;
			
			// aapt resource value: 0x7f0b0058
			public const int btnSearchEv = 2131230808;
			
			// aapt resource value: 0x7f0b004a
			public const int btnSignIn = 2131230794;
			
			// aapt resource value: 0x7f0b004c
			public const int btnSignUp = 2131230796;
			
			// aapt resource value: 0x7f0b001c
			public const int btnTime = 2131230748;
			
			// aapt resource value: 0x7f0b006f
			public const int btnTimeU = 2131230831;
			
			// aapt resource value: 0x7f0b0053
			public const int btnUpdateProfile = 2131230803;
			
			// aapt resource value: 0x7f0b0083
			public const int btnViewBack = 2131230851;
			
			// aapt resource value: 0x7f0b0082
			public const int btnViewEvents = 2131230850;
			
			// aapt resource value: 0x7f0b0052
			public const int btnViewFollowers = 2131230802;
			
			// aapt resource value: 0x7f0b002f
			public const int btnWhoIsFollowing = 2131230767;
			
			// aapt resource value: 0x7f0b0064
			public const int btnWidenEvent = 2131230820;
			
			// aapt resource value: 0x7f0b005a
			public const int btnWidenLocation = 2131230810;
			
			// aapt resource value: 0x7f0b0061
			public const int county = 2131230817;
			
			// aapt resource value: 0x7f0b0078
			public const int countyU = 2131230840;
			
			// aapt resource value: 0x7f0b004d
			public const int ivProPic = 2131230797;
			
			// aapt resource value: 0x7f0b007b
			public const int ivViewProPic = 2131230843;
			
			// aapt resource value: 0x7f0b000e
			public const int linearLayout1 = 2131230734;
			
			// aapt resource value: 0x7f0b001f
			public const int linearLayout15 = 2131230751;
			
			// aapt resource value: 0x7f0b0017
			public const int linearLayout2 = 2131230743;
			
			// aapt resource value: 0x7f0b0021
			public const int linearLayout21 = 2131230753;
			
			// aapt resource value: 0x7f0b0015
			public const int linearLayout33 = 2131230741;
			
			// aapt resource value: 0x7f0b000f
			public const int linearLayout55 = 2131230735;
			
			// aapt resource value: 0x7f0b0011
			public const int linearLayout65 = 2131230737;
			
			// aapt resource value: 0x7f0b001a
			public const int linearLayout7 = 2131230746;
			
			// aapt resource value: 0x7f0b001d
			public const int linearLayout95 = 2131230749;
			
			// aapt resource value: 0x7f0b0013
			public const int linearLayout99 = 2131230739;
			
			// aapt resource value: 0x7f0b0031
			public const int myEvents = 2131230769;
			
			// aapt resource value: 0x7f0b0065
			public const int myListView = 2131230821;
			
			// aapt resource value: 0x7f0b000b
			public const int myListViewConn = 2131230731;
			
			// aapt resource value: 0x7f0b0033
			public const int myListViewEP = 2131230771;
			
			// aapt resource value: 0x7f0b005b
			public const int myListViewNC = 2131230811;
			
			// aapt resource value: 0x7f0b0059
			public const int myListViewNE = 2131230809;
			
			// aapt resource value: 0x7f0b0008
			public const int myListViewSU = 2131230728;
			
			// aapt resource value: 0x7f0b008a
			public const int myListViewWFE = 2131230858;
			
			// aapt resource value: 0x7f0b0077
			public const int professionU = 2131230839;
			
			// aapt resource value: 0x7f0b0060
			public const int professions = 2131230816;
			
			// aapt resource value: 0x7f0b0005
			public const int scrollview = 2131230725;
			
			// aapt resource value: 0x7f0b0009
			public const int scrollview1 = 2131230729;

			// aapt resource value: 0x7f0b0030
			public const int searchEvents = 2131230768;

			// aapt resource value: 0x7f0b001e
			public const int spnEvents = 2131230750;
			
			// aapt resource value: 0x7f0b0070
			public const int spnEventsU = 2131230832;
			
			// aapt resource value: 0x7f0b0014
			public const int spnLocation = 2131230740;
			
			// aapt resource value: 0x7f0b006b
			public const int spnLocationU = 2131230827;
			
			// aapt resource value: 0x7f0b0057
			public const int spnSearchEvents = 2131230807;
			
			// aapt resource value: 0x7f0b0006
			public const int spnUserCat = 2131230726;
			
			// aapt resource value: 0x7f0b004f
			public const int textCounty = 2131230799;
			
			// aapt resource value: 0x7f0b0010
			public const int textCreateEvent = 2131230736;
			
			// aapt resource value: 0x7f0b0051
			public const int textDescription = 2131230801;
			
			// aapt resource value: 0x7f0b004e
			public const int textName = 2131230798;
			
			// aapt resource value: 0x7f0b0050
			public const int textProfession = 2131230800;
			
			// aapt resource value: 0x7f0b005c
			public const int textRegister = 2131230812;
			
			// aapt resource value: 0x7f0b0073
			public const int textUpdate = 2131230835;
			
			// aapt resource value: 0x7f0b003d
			public const int txtCatRowFol = 2131230781;
			
			// aapt resource value: 0x7f0b0048
			public const int txtCategoryWhoFollowEvent = 2131230792;
			
			// aapt resource value: 0x7f0b0026
			public const int txtConfirmPassword = 2131230758;
			
			// aapt resource value: 0x7f0b0049
			public const int txtCreateAccount = 2131230793;
			
			// aapt resource value: 0x7f0b0018
			public const int txtDate = 2131230744;
			
			// aapt resource value: 0x7f0b006c
			public const int txtDateU = 2131230828;
			
			// aapt resource value: 0x7f0b003f
			public const int txtDescriptionRowFol = 2131230783;
			
			// aapt resource value: 0x7f0b0062
			public const int txtDescripton = 2131230818;
			
			// aapt resource value: 0x7f0b0079
			public const int txtDescriptonU = 2131230841;
			
			// aapt resource value: 0x7f0b005f
			public const int txtEmail = 2131230815;
			
			// aapt resource value: 0x7f0b0076
			public const int txtEmailU = 2131230838;
			
			// aapt resource value: 0x7f0b0046
			public const int txtEmailWhoFollowEvent = 2131230790;
			
			// aapt resource value: 0x7f0b006a
			public const int txtEventAddessU = 2131230826;
			
			// aapt resource value: 0x7f0b0016
			public const int txtEventAddress = 2131230742;
			
			// aapt resource value: 0x7f0b0039
			public const int txtEventCategoryRow = 2131230777;
			
			// aapt resource value: 0x7f0b0035
			public const int txtEventCreatorRow = 2131230773;
			
			// aapt resource value: 0x7f0b0037
			public const int txtEventDateRow = 2131230775;
			
			// aapt resource value: 0x7f0b003a
			public const int txtEventDescriptionRow = 2131230778;

			// aapt resource value: 0x7f0b0020
			public const int txtEventDescripton = 2131230752;

			// aapt resource value: 0x7f0b0071
			public const int txtEventDescriptonU = 2131230833;
			
			// aapt resource value: 0x7f0b0036
			public const int txtEventLocationRow = 2131230774;
			
			// aapt resource value: 0x7f0b0012
			public const int txtEventName = 2131230738;
			
			// aapt resource value: 0x7f0b0034
			public const int txtEventNameRow = 2131230772;

			// aapt resource value: 0x7f0b0069
			public const int txtEventNameU = 2131230825;
			
			// aapt resource value: 0x7f0b0038
			public const int txtEventTimeRow = 2131230776;
			
			// aapt resource value: 0x7f0b005d
			public const int txtFirstName = 2131230813;
			
			// aapt resource value: 0x7f0b0074
			public const int txtFirstNameU = 2131230836;
			
			// aapt resource value: 0x7f0b003c
			public const int txtFullNameRowFol = 2131230780;
			
			// aapt resource value: 0x7f0b003e
			public const int txtLocationRowFol = 2131230782;
			
			// aapt resource value: 0x7f0b0047
			public const int txtLocationWhoFollowEvent = 2131230791;
			
			// aapt resource value: 0x7f0b0045
			public const int txtNameWhoFollowEvent = 2131230789;
			
			// aapt resource value: 0x7f0b004b
			public const int txtOr = 2131230795;
			
			// aapt resource value: 0x7f0b0024
			public const int txtPassword = 2131230756;
			
			// aapt resource value: 0x7f0b005e
			public const int txtSecondName = 2131230814;
			
			// aapt resource value: 0x7f0b0075
			public const int txtSecondNameU = 2131230837;
			
			// aapt resource value: 0x7f0b001b
			public const int txtTime = 2131230747;
			
			// aapt resource value: 0x7f0b006e
			public const int txtTimeU = 2131230830;
			
			// aapt resource value: 0x7f0b0028
			public const int txtUpcoming = 2131230760;

			// aapt resource value: 0x7f0b0042
			public const int txtUserCategoryRow = 2131230786;
			
			// aapt resource value: 0x7f0b0043
			public const int txtUserDescriptionRow = 2131230787;
			
			// aapt resource value: 0x7f0b0041
			public const int txtUserLocationRow = 2131230785;
			
			// aapt resource value: 0x7f0b0040
			public const int txtUserNameRow = 2131230784;
			
			// aapt resource value: 0x7f0b003b
			public const int txtUserNameRowFol = 2131230779;
			
			// aapt resource value: 0x7f0b0044
			public const int txtUserNameWhoFollowEvent = 2131230788;
			
			// aapt resource value: 0x7f0b0023
			public const int txtUsername = 2131230755;
			
			// aapt resource value: 0x7f0b007e
			public const int txtViewAddress = 2131230846;
			
			// aapt resource value: 0x7f0b007f
			public const int txtViewCounty = 2131230847;
			
			// aapt resource value: 0x7f0b0081
			public const int txtViewDescription = 2131230849;
			
			// aapt resource value: 0x7f0b007d
			public const int txtViewEmail = 2131230845;
			
			// aapt resource value: 0x7f0b002b
			public const int txtViewEventAddress = 2131230763;
			
			// aapt resource value: 0x7f0b002c
			public const int txtViewEventCounty = 2131230764;
			
			// aapt resource value: 0x7f0b002a
			public const int txtViewEventCreator = 2131230762;
			
			// aapt resource value: 0x7f0b002e
			public const int txtViewEventDescription = 2131230766;
			
			// aapt resource value: 0x7f0b0029
			public const int txtViewEventName = 2131230761;
			
			// aapt resource value: 0x7f0b002d
			public const int txtViewEventProfession = 2131230765;
			
			// aapt resource value: 0x7f0b007c
			public const int txtViewName = 2131230844;
			
			// aapt resource value: 0x7f0b0080
			public const int txtViewProfession = 2131230848;
			
			// aapt resource value: 0x7f0b0089
			public const int txtWhoFollowEvent = 2131230857;
			
			// aapt resource value: 0x7f0b0000
			public const int webview = 2131230720;
			
			// aapt resource value: 0x7f0b008b
			public const int AllUserFollowBTN = 2131427467;
			
			// aapt resource value: 0x7f0b008c
			public const int BackProfileBTN = 2131427468;
			
			// aapt resource value: 0x7f0b008d
			public const int bSearch = 2131427469;
			
			// aapt resource value: 0x7f0b008e
			public const int btn_EventDate = 2131427470;
			
			// aapt resource value: 0x7f0b008f
			public const int btn_EventSave = 2131427471;
			
			// aapt resource value: 0x7f0b0090
			public const int btn_EventTime = 2131427472;
			
			// aapt resource value: 0x7f0b0091
			public const int cancel = 2131427473;
			
			// aapt resource value: 0x7f0b0092
			public const int categorySpinnerU = 2131427474;
			
			// aapt resource value: 0x7f0b0093
			public const int Connections = 2131427475;
			
			// aapt resource value: 0x7f0b0094
			public const int ConnectionsBTN = 2131427476;
			
			// aapt resource value: 0x7f0b0095
			public const int connectionsBTN = 2131427477;
			
			// aapt resource value: 0x7f0b0096
			public const int ConnSpinner = 2131427478;
			
			// aapt resource value: 0x7f0b0097
			public const int Country = 2131427479;
			
			// aapt resource value: 0x7f0b0098
			public const int dateBtn = 2131427480;
			
			// aapt resource value: 0x7f0b0099
			public const int dateU = 2131427481;
			
			// aapt resource value: 0x7f0b009a
			public const int Description = 2131427482;
			
			// aapt resource value: 0x7f0b009b
			public const int description = 2131427483;
			
			// aapt resource value: 0x7f0b009c
			public const int descriptionP = 2131427484;
			
			// aapt resource value: 0x7f0b009d
			public const int Email = 2131427485;
			
			// aapt resource value: 0x7f0b009e
			public const int emailP = 2131427486;
			
			// aapt resource value: 0x7f0b009f
			public const int et_createEventDesc = 2131427487;
			
			// aapt resource value: 0x7f0b00a0
			public const int et_eventName = 2131427488;
			
			// aapt resource value: 0x7f0b00a1
			public const int eventAddressU = 2131427489;
			
			// aapt resource value: 0x7f0b00a2
			public const int EventBTN = 2131427490;
			
			// aapt resource value: 0x7f0b00a3
			public const int eventCategory = 2131427491;
			
			// aapt resource value: 0x7f0b00a4
			public const int eventDescriptionU = 2131427492;
			
			// aapt resource value: 0x7f0b00a5
			public const int eventLocation = 2131427493;
			
			// aapt resource value: 0x7f0b00a6
			public const int EventName = 2131427494;
			
			// aapt resource value: 0x7f0b00a7
			public const int eventNameU = 2131427495;
			
			// aapt resource value: 0x7f0b00a8
			public const int Events = 2131427496;
			
			// aapt resource value: 0x7f0b00a9
			public const int EventsBTN = 2131427497;
			
			// aapt resource value: 0x7f0b00aa
			public const int eventsBTN = 2131427498;
			
			// aapt resource value: 0x7f0b00ab
			public const int FirstLast = 2131427499;
			
			// aapt resource value: 0x7f0b00ac
			public const int firstnameP = 2131427500;
			
			// aapt resource value: 0x7f0b00ad
			public const int follow = 2131427501;
			
			// aapt resource value: 0x7f0b00ae
			public const int FollowBTN = 2131427502;
			
			// aapt resource value: 0x7f0b00af
			public const int followProfile = 2131427503;
			
			// aapt resource value: 0x7f0b00b0
			public const int goBack = 2131427504;
			
			// aapt resource value: 0x7f0b00b1
			public const int HeldAt = 2131427505;
			
			// aapt resource value: 0x7f0b00b2
			public const int Home = 2131427506;
			
			// aapt resource value: 0x7f0b00b3
			public const int HomeBTN = 2131427507;
			
			// aapt resource value: 0x7f0b00b4
			public const int homeBTN = 2131427508;
			
			// aapt resource value: 0x7f0b00b5
			public const int HostedBy = 2131427509;
			
			// aapt resource value: 0x7f0b00b6
			public const int imageView = 2131427510;
			
			// aapt resource value: 0x7f0b00b7
			public const int imageView1 = 2131427511;
			
			// aapt resource value: 0x7f0b00b8
			public const int Interest = 2131427512;
			
			// aapt resource value: 0x7f0b00b9
			public const int lastnameP = 2131427513;
			
			// aapt resource value: 0x7f0b00ba
			public const int listView = 2131427514;
			
			// aapt resource value: 0x7f0b00bb
			public const int listView1 = 2131427515;
			
			// aapt resource value: 0x7f0b00bc
			public const int Location = 2131427516;
			
			// aapt resource value: 0x7f0b00bd
			public const int location = 2131427517;
			
			// aapt resource value: 0x7f0b00be
			public const int locationSpinnerP = 2131427518;
			
			// aapt resource value: 0x7f0b00bf
			public const int locationSpinnerU = 2131427519;
			
			// aapt resource value: 0x7f0b00c0
			public const int Logout = 2131427520;
			
			// aapt resource value: 0x7f0b00c1
			public const int logout = 2131427521;
			
			// aapt resource value: 0x7f0b00c2
			public const int LogoutBTN = 2131427522;
			
			// aapt resource value: 0x7f0b00c3
			public const int major = 2131427523;
			
			// aapt resource value: 0x7f0b00c4
			public const int Name = 2131427524;
			
			// aapt resource value: 0x7f0b00c5
			public const int Nearby = 2131427525;
			
			// aapt resource value: 0x7f0b00c6
			public const int nListView = 2131427526;
			
			// aapt resource value: 0x7f0b00c7
			public const int professionSpinnerP = 2131427527;
			
			// aapt resource value: 0x7f0b00c8
			public const int Profile = 2131427528;
			
			// aapt resource value: 0x7f0b00c9
			public const int RelatedTo = 2131427529;
			
			// aapt resource value: 0x7f0b00ca
			public const int saveBtnE = 2131427530;
			
			// aapt resource value: 0x7f0b00cb
			public const int saveBtnP = 2131427531;
			
			// aapt resource value: 0x7f0b00cc
			public const int Search = 2131427532;
			
			// aapt resource value: 0x7f0b00cd
			public const int SearchList = 2131427533;
			
			// aapt resource value: 0x7f0b00ce
			public const int spinner_itemFilter = 2131427534;
			
			// aapt resource value: 0x7f0b00cf
			public const int timeBtn = 2131427535;
			
			// aapt resource value: 0x7f0b00d0
			public const int timeU = 2131427536;
			
			// aapt resource value: 0x7f0b00d1
			public const int txt_EventDate = 2131427537;
			
			// aapt resource value: 0x7f0b00d2
			public const int txt_EventTime = 2131427538;
			
			// aapt resource value: 0x7f0b00d3
			public const int txt_venueLocation = 2131427539;
			
			// aapt resource value: 0x7f0b00d4
			public const int unfollow = 2131427540;
			
			// aapt resource value: 0x7f0b00d5
			public const int updateprofileBTN = 2131427541;
			
			// aapt resource value: 0x7f0b00d6
			public const int view = 2131427542;
			
			// aapt resource value: 0x7f0b00d7
			public const int ViewBackBTN = 2131427543;
			
			// aapt resource value: 0x7f0b00d8
			public const int ViewEventFollowingBTN = 2131427544;
			
			// aapt resource value: 0x7f0b00d9
			public const int viewFollowersBTN = 2131427545;
			
			// aapt resource value: 0x7f0b00da
			public const int viewProfileBTN = 2131427546;
			
			// aapt resource value: 0x7f0b00db
			public const int WFEListView = 2131427547;
			
			// aapt resource value: 0x7f0b00dc
			public const int WhoFollowEvent = 2131427548;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int activity_webview = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int Conn_Search = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int Connections_Page = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int ConnMenu = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int Create_Event_Form = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int Dialog_Sign_In = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int Dialog_Sign_Up = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int Event_Details = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int Events_Page = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int ListView_Row = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int ListView_RowFollow = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int ListView_RowUser = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int ListView_WhoFollowEvent = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int Main = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int Main_Profile = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int My_Events = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int MyMenu = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int Nearby_Events = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int NearbyConn = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int Profile_Set_Up = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int Search_Event = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int SEMenu = 2130903061;

			// aapt resource value: 0x7f030016
			public const int Update_Event = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int Update_Profile = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int View_Profile = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int ViewEvents_Follow = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int ViewProfileMenu = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int WFE = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int WhoFollow_Event = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int Connections = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int ConnSearch = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int createEvent = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int EventDetails = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int EventView = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int Followers = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int main_profile = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int MainProfile = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int popup_menu = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int ProfileView = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int viewEventsFollow = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int ViewProfile = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int WhoFollowEvent = 2130903081;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f090000
			public const int connsearchoption = 2131296256;
			
			// aapt resource value: 0x7f090001
			public const int FollowingUserMenu = 2131296257;
			
			// aapt resource value: 0x7f090002
			public const int followoption = 2131296258;
			
			// aapt resource value: 0x7f090003
			public const int viewProfileMenu = 2131296259;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2131034113;
			
			// aapt resource value: 0x7f040000
			public const int Hello = 2131034112;
			
			// aapt resource value: 0x7f040003
			public const int app_name = 2131034115;
			
			// aapt resource value: 0x7f040004
			public const int county_prompt = 2131034116;
			
			// aapt resource value: 0x7f040005
			public const int event_prompt = 2131034117;
			
			// aapt resource value: 0x7f040002
			public const int title_activity_webview = 2131034114;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f070000
			public const int dialog_animation = 2131165184;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
