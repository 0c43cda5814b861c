/*
 * Holds the game's shared constants and lookup tables as static members of one class: text keys,
 * category codes, per-item prices, names and descriptions, tutorial and story dialogue in
 * Vietnamese and English, an experience table and a kill-count rank table. Most tables are built
 * by field initializers, but the eight TALK dialogue tables start out null and are filled in the
 * static constructor. The C# runtime runs that constructor before any static member is first used,
 * so callers never see those tables empty. Callers read values through dictionary indexers, and
 * any key that is not listed here throws KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;

public class DEFINE
{
	// Item code

	public const string LISTITEM="LISTITEM";
	/// <summary>
	/// The stored text differs from the constant name ("EQUIPTEDITEM", not "EQEDITEM"). Search for
	/// the value as well as the name when tracing where a key is used.
	/// </summary>
	public const string EQEDITEM="EQUIPTEDITEM";
	/// <summary>
	/// An int const, not a text key like its neighbours. Its value is compiled into every place
	/// that uses it, so changing it needs those places to be rebuilt.
	/// </summary>
	public const int NUMBERITEM=6;
	public const string SELECTMAP = "SELECTMAP";
	public const string SELECTLEVEL = "SELECTLEVEL";
	public const string GOLD = "GOLD";
	public const string ITEM_USE="ITEMUSE";
	public const string SOUND_VOLUME="BGVOLUME";
	public const string MUSIC_VOLUME="FXVOLUME";
	public const string MUTE_SOUND="MUTEVOLUME";
	public const string FIRST_PLAYING="FIRSTPLAYING";
	public const string LANG="LANGUAGE";
	public const string LUCKYEFFECT="LUCKYEFFECT";
	public const string FIRSTDAYINMONTH="FIRSTDAYINMONTH";
	public const string LINKCHPLAY="https://play.google.com/store/apps/developer?id=Example+Game+Studio";
	public const string LINKAPPSTORE="https://itunes.apple.com/vn/developer/example-developer/id000000000";
	/// <summary>
	/// These three values start with "DONTUT", not "DONETUT". Each constant is compiled into its
	/// callers as a literal, so editing a value changes the key those callers use.
	/// </summary>
	public const string DONETUT="DONTUT";
	public const string DONETUT_ACC="DONTUT_ACCESSORIES";
	public const string DONETUT_GUN="DONTUT_GUN";
	public const string TALKSTEP="TALKSTEP";
	public const string TALKSTEPDONE="TALKSTEPDONE";
	public const string MAPREWARDED="MAPREWARDED";
	public const string SENSITIVITY="SENSITIVITY";
	/// <summary>
	/// A float; every other numeric constant in this class is an int.
	/// </summary>
	public const float MAXSENSITIVITY=3f;
	public const string EXP = "EXP";
	
	/// <summary>
	/// Each of the five equipment categories further down has one key per colour: WHITE, BLUE,
	/// GREEN and PINK. Each key is the category code plus an underscore and the colour, as in
	/// "HELMET" and "HELMET_WHITE".
	/// </summary>
	public const string HELMET_WHITE="HELMET_WHITE";
	public const string HELMET_BLUE="HELMET_BLUE";
	public const string HELMET_GREEN="HELMET_GREEN";
	public const string HELMET_PINK="HELMET_PINK";

	public const string ARMOR_WHITE="ARMOR_WHITE";
	public const string ARMOR_BLUE="ARMOR_BLUE";
	public const string ARMOR_GREEN="ARMOR_GREEN";
	public const string ARMOR_PINK="ARMOR_PINK";

	public const string COAT_WHITE="COAT_WHITE";
	public const string COAT_BLUE="COAT_BLUE";
	public const string COAT_GREEN="COAT_GREEN";
	public const string COAT_PINK="COAT_PINK";

	public const string SHOE_WHITE="SHOE_WHITE";
	public const string SHOE_BLUE="SHOE_BLUE";
	public const string SHOE_GREEN="SHOE_GREEN";
	public const string SHOE_PINK="SHOE_PINK";

	public const string GLOVER_WHITE="GLOVER_WHITE";
	public const string GLOVER_BLUE="GLOVER_BLUE";
	public const string GLOVER_GREEN="GLOVER_GREEN";
	public const string GLOVER_PINK="GLOVER_PINK";

	public const string HP="HP";
	public const string LUCKY="LUCKY";
	/// <summary>
	/// Price per purchasable item. Every item dictionary here uses the same six keys: HP, LUCKY and
	/// ARMOR20 to ARMOR80. Adding an item means adding its key to the price, both description and
	/// both name tables, or the lookups that miss it will throw.
	/// </summary>
	public static Dictionary<string,int> ITEM_PRICE = new Dictionary<string,int>{{HP,300},{LUCKY,250},{"ARMOR20",200},{"ARMOR40",400},{"ARMOR60",600},{"ARMOR80",800}};
	/// <summary>
	/// Vietnamese descriptions, paired key for key with ITEM_DESEN below. The four ARMOR entries
	/// share one text in each language.
	/// </summary>
	public static Dictionary<string,string> ITEM_DES = new Dictionary<string,string>{{HP,"Hồi lại máu của bạn"},{LUCKY,"Thêm hiệu ứng đặc biệt"},{"ARMOR20","Giảm sát thương"},{"ARMOR40","Giảm sát thương"},{"ARMOR60","Giảm sát thương"},{"ARMOR80","Giảm sát thương"}};
	public static Dictionary<string,string> ITEM_DESEN = new Dictionary<string,string>{{HP,"Restore your hearth"},{LUCKY,"Contain random effect"},{"ARMOR20","Reduce damage"},{"ARMOR40","Reduce damage"},{"ARMOR60","Reduce damage"},{"ARMOR80","Reduce damage"}};
	/// <summary>
	/// Vietnamese display names, paired with ITEM_NAMEEN. A name lookup with a key such as
	/// "ARMOR40" returns the matching entry in either language.
	/// </summary>
	public static Dictionary<string,string> ITEM_NAME = new Dictionary<string,string>{{HP,"Hộp cứu thương"},{LUCKY,"Bình may mắn"},{"ARMOR20","Áo giáp nhẹ"},{"ARMOR40","Áo giáp vừa"},{"ARMOR60","Áo giáp cứng"},{"ARMOR80","Áo giáp siêu cứng"}};
	public static Dictionary<string,string> ITEM_NAMEEN = new Dictionary<string,string>{{HP,"Ambulance"},{LUCKY,"Lucky bottle"},{"ARMOR20","Light Armor"},{"ARMOR40","Medium armor"},{"ARMOR60","Hard armor"},{"ARMOR80","Super hard armor"}};

	public const string TICKET="TICKET";
	public const string INFOPLAYER="INFOPLAYER";

	// Tut Step index
	public static Dictionary<int,string> TUT_DESEN = new Dictionary<int, string>{
		{0,"Charlie! First, you need go to shop to buy a gun"},
		{1,"Let chose the M16"},
		{2,"You have many gold, let buy this gun"},
		{3,"Dont wait, press yes now"},
		{4,"Back to main menu"},
		{5,"Now, You have a gun, press play to continue"},
		{6,"This is your first level. Charlie. The level's information in the right"},
		{7,"Dont scare, let press play"},
		{8,"Now you need equip a machine gun, press change to do it"},
		{9,"Select M16"},
		{10,"Equip now !"},
		{11,"Because the mission is very dangenrous, so you need some support item, let buy it"},
		{12,"Click to equip this item"},
		{13,"Are you ready Charlie ? Start now!"}

		
	};

	/// <summary>
	/// Vietnamese counterpart of TUT_DESEN, with the same keys 0 to 13. Step n in one language is
	/// the same step as n in the other, so both tables must stay aligned.
	/// </summary>
	public static Dictionary<int,string> TUT_DESVN = new Dictionary<int, string>{
		{0,"Charlie! Đầu tiên anh cần tới cửa hàng để mua súng"},
		{1,"Chọn súng M16"},
		{2,"Bạn có đủ tiền, hãy mua súng này"},
		{3,"Đừng chần chừ, hãy mua ngay"},
		{4,"Trở lại màn hình chính"},
		{5,"Anh đã có súng, bấm chơi để tiếp tục"},
		{6,"Đây là nhiệm vụ đầu tiên của anh, bên phải là thông tin nhiệm vụ"},
		{7,"Đừng sợ, hãy chơi ngay"},
		{8,"Bạn cần trang bị súng máy, bấm để trang bị"},
		{9,"Chọn M16"},
		{10,"Trang bị ngay !"},
		{11,"Vì nhiệm vụ rất nguy hiểm nên anh cần một số đồ phụ trợ, hãy mua ngay !"},
		{12,"Bấm để trang bị"},
		{13,"Bạn đã sẵn sàng? Bắt đầu ngay !"}

		
	};

	// Talk Map index

	public static Dictionary<int,string> TALK_DESVN;
	/// <summary>
	/// None of the eight TALK tables has an initializer; the static constructor assigns all of
	/// them. The plain, 1, 2 and 3 suffixes are four dialogue sets, each with a VN and an EN table
	/// sharing the same keys.
	/// </summary>
	public static Dictionary<int,string> TALK_DESVN1;
	public static Dictionary<int,string> TALK_DESVN2;
	public static Dictionary<int,string> TALK_DESVN3;
	public static Dictionary<int,string> TALK_DESEN;
	public static Dictionary<int,string> TALK_DESEN1;
	public static Dictionary<int,string> TALK_DESEN2;
	public static Dictionary<int,string> TALK_DESEN3;
	
	

	/// <summary>
	/// Maps level 0 to 63 onto a strictly rising number, from 0 up to 24000. For example,
	/// EXP_LEVEL[5] is 350 and EXP_LEVEL[6] is 450. Key 64 or any negative key is absent and
	/// throws.
	/// </summary>
	public static Dictionary<int,int> EXP_LEVEL = new Dictionary<int, int>{
		{0,0},
		{1,100},
		{2,150},
		{3,200},
		{4,250},
		{5,350},
		{6,450},
		{7,600},
		{8,750},
		{9,900},
		{10,1050},
		{11,1200},
		{12,1350},
		{13,1500},
		{14,1750},
		{15,2000},
		{16,2250},
		{17,2500},
		{18,2800},
		{19,3100},
		{20,3400},
		{21,3700},
		{22,4000},
		{23,4300},
		{24,4650},
		{25,5000},
		{26,5500},
		{27,5900},
		{28,6350},
		{29,6850},
		{30,7250},
		{31,7650},
		{32,8200},
		{33,8650},
		{34,9050},
		{35,9600},
		{36,10500},
		{37,11000},
		{38,11500},
		{39,12000},
		{40,12500},
		{41,13000},
		{42,13500},
		{43,14000},
		{44,14500},
		{45,15000},
		{46,15500},
		{47,16000},
		{48,16500},
		{49,17000},
		{50,17500},
		{51,18000},
		{52,18500},
		{53,19000},
		{54,19500},
		{55,20000},
		{56,20500},
		{57,21000},
		{58,21500},
		{59,22000},
		{60,22500},
		{61,23000},
		{62,23500},
		{63,24000}




	};

	/// <summary>
	/// These category codes are the same text as the 'code' values in the ITEMDROP_DEFINE JSON
	/// strings. They are also the prefixes of the colour keys above, so renaming one breaks both
	/// matches.
	/// </summary>
	public const string HELMET = "HELMET";
	public const string ARMOR = "ARMOR";
	public const string COAT = "COAT";
	public const string SHOE = "SHOE";
	public const string GLOVER = "GLOVER";


	/// <summary>
	/// Keys are rising kill thresholds from 0 to 5000, and values are Vietnamese rank names. Only
	/// exact thresholds are keys: KILLRANK[800] returns a name, while KILLRANK[650] throws because
	/// 650 is not listed.
	/// </summary>
	public static Dictionary<int,string> KILLRANK = new Dictionary<int, string>{
			{0,"Không"},
			{300,"Hạ sĩ"},
			{500,"Trung sĩ"},
			{800,"Thượng sĩ"},
			{1100,"Thiếu úy"},
			{1400,"Trung úy"},
			{1700,"Thượng úy"},
			{2000,"Đại úy"},
			{2300,"Thiếu tá"},
			{2600,"Trung tá"},
			{2900,"Thượng tá"},
			{3200,"Đại tá"},
			{3500,"Thiếu tướng"},
			{4000,"Trung tướng"},
			{4500,"Thượng tướng"},
			{5000,"Đại tướng"}
		
		};

	/// <summary>
	/// Translates each KILLRANK value into English. The keys must match those values exactly,
	/// diacritics included; for example, KILLRANK[800] gives the name that maps here to "Sergeant
	/// Major". A rank renamed in one table but not the other makes this lookup throw.
	/// </summary>
	public static Dictionary<string,string> RANKNAME = new Dictionary<string, string>{
			{"Không","None"},
			{"Hạ sĩ","Commissioned"},
			{"Trung sĩ","Sergeant"},
			{"Thượng sĩ","Sergeant Major"},
			{"Thiếu úy","Lieutenant"},
			{"Trung úy","Sublieutenant"},
			{"Thượng úy","Lieutenant Captain "},
			{"Đại úy","Major Lieutenant"},
			{"Thiếu tá","Major"},
			{"Trung tá","Lieutenant Colonel"},
			{"Thượng tá","Colonel"},
			{"Đại tá","Colonel Major"},
			{"Thiếu tướng","Brigadier"},
			{"Trung tướng","Lieutenant"},
			{"Thượng tướng","Upper Minister"},
			{"Đại tướng","General"}
			
			
			
		
		};

	/// <summary>
	/// Four more text keys in the same style as the ones at the top of the class; their values
	/// match their names.
	/// </summary>
	public const string ATTENDANCE_EVERYDAY = "ATTENDANCE_EVERYDAY";
	public const string ATTENDANCE_STEP = "ATTENDANCE_STEP";
	public const string STEP_GIFT = "STEP_GIFT";
	public const string ATTENDANCE_FIRSTINDAY ="ATTENDANCE_FIRSTINDAY";

	
	
	/// <summary>
	/// Runs once per program, after the field initializers above and before any static member is
	/// first used. It assigns the eight TALK tables, the only static fields of the class with no
	/// initializer.
	/// </summary>
	static DEFINE()
	{
		// First dialogue set, keys 0 to 7. TALK_DESEN holds the same eight keys in English, so
		// index n is the same line in both languages.
		TALK_DESVN = new Dictionary<int, string>{
			{0,"Chào Charlie, Rất vui được gặp lại anh, anh có muốn tham gia chiến dịch này không"},
			{1,"Tôi rất vui được trở lại thưa sếp !"},
			{2,"Rất tốt, như anh đã biết, hiện đang có 1 tổ chức ma túy xuyên quốc gia, căn cứ của chúng như chúng tôi điều tra ban đầu nằm ở Tây Á. Nhiệm vụ của anh là ngăn chặn tổ chức này."},
			{3,"Thưa chỉ huy !Tôi sẽ hành động một mình?"},
			{4,"Đúng. Vì lý do bí mật nên anh sẽ hoạt động một mình, chúng tôi sẽ hỗ trợ anh phía sau."},
			{5,"Đây là căn cứ của chúng, anh sẽ lên đường ngay ngày mai"},
			{6,"Rox sẽ hướng dẫn và cung cấp tư trang, thiết bị cần thiết cho anh ngay bây giờ"},
			{7,"Chào Charlie, tôi là Rox, tôi sẽ hướng dẫn anh về nhiệm vụ này"}
			
		};

		// Second dialogue set, keys 0 to 5, paired with TALK_DESEN1.
		TALK_DESVN1 = new Dictionary<int, string>{
			{0,"Charlie, Chúc mừng anh đã hoàn thành nhiệm vụ đầu tiên! Căn cứ của chúng ở Tây Á đã bị triệt phá."},
			{1,"Chúng tôi đã phân tích dữ liệu anh thu thập được, nơi sản xuất ma túy chính của chúng nằm ở 1 khu rừng mưa được biết đến với tên căn cứ X!"},
			{2,"Nhiệm vụ cảu anh lần này là xâm nhập vào căn cứ này, điều tra xem cách thức chúng nhập nguyên liệu và sản xuất ma túy."},
			{3,"Có thể chúng đã biết tung tích của tôi"},
			{4,"Hãy cẩn thận hơn Charlie"},
			{5,"Rõ thư sếp !"}


			
		};

		// Third dialogue set, keys 0 to 5, paired with TALK_DESEN2.
		TALK_DESVN2 = new Dictionary<int, string>{
			{0,"Charlie, chúng tôi đã nhận được thông tin của anh từ căn cứ X."},
			{1,"Thưa sếp, căn cứ X chỉ là căn cứ vòng ngoài của chúng, chúng có 1 căn cứ ở sâu hơn bên trong, đó mới là nơi chỉ huy việc thu mua nguyên liệu"},
			{2,"Chúng tôi đã cập nhật được tọa độ của anh, và đang xác định vị trí của căn cứ đó"},
			{3,"Đã có kết quả, nó nằm ở phía bắc, sâu vào trong rừng và cách anh khoảng 15km, chúng tôi sẽ gửi chi tiết tọa độ và vị trí cho anh"},
			{4,"Hãy liên lạc với chúng tôi bất cứ khi nào anh cần"},
			{5,"Rõ thư sếp !"}


			
		};

		// Fourth dialogue set and the only one besides the first with more than six lines: keys 0
		// to 6, paired with TALK_DESEN3.
		TALK_DESVN3 = new Dictionary<int, string>{
			{0,"Thưa sếp, tôi cần viện trợ..."},
			{1,"Có chuyện gì xảy ra vậy Charlie?"},
			{2,"Sau khi tôi tiêu diệt căn cứ bên trong, chúng đã phát lệnh tới xưởng sản xuất chính ở thị trấn, chúng muốn chuyển toàn bộ số hàng đi."},
			{3,"Hãy gửi cho chúng tôi tọa độ Charlie"},
			{4,"Tọa độ đã được tải lên màn hình thưa chỉ huy"},
			{5,"Chúng tôi sẽ cử ngay trực thăng tới đón anh và huy động toàn bộ lực lượng tới ngay khu sản xuất hỗ trợ anh"},
			{6,"Rõ thưa chỉ huy"}


			
		};

		// English twin of TALK_DESVN with the same keys 0 to 7. Adding or removing a line here
		// needs the same change there.
		TALK_DESEN = new Dictionary<int, string>{
			{0,"Hello Charlie, Nice to meet you again, would you like to join this campaign?"},
			{1,"I'm glad to come back.Sir!"},
			{2,"Very well, as you know, there is a transnational narcotics organization, their base as we initially surveyed in West Asia. Your mission is to stop this organization."},
			{3,"I will act alone. Sir ?"},
			{4,"Right. For the sake of secrecy, you will work alone, we will support you."},
			{5,"This is their base, You will leave tomorrow"},
			{6,"Rox will guide and provide the necessary equipment for you right now"},
			{7,"Hi Charlie, I'm Rox, I will guide you on this mission"}
			
		};

		// English twin of TALK_DESVN1, keys 0 to 5.
		TALK_DESEN1 = new Dictionary<int, string>{
			{0,"Charlie, Congratulations you've completed your first mission! Their base in West Asia was destroyed."},
			{1,"We analyzed the data you collected, where their main drug production resides in a rain forest known as Base X!"},
			{2,"Your mission this time is to infiltrate the base, investigating how they enter the material and produce the drug."},
			{3,"Maybe they know my whereabouts"},
			{4,"Take care Charlie"},
			{5,"Yes Sir !"}


			
		};

		// English twin of TALK_DESVN2, keys 0 to 5.
		TALK_DESEN2 = new Dictionary<int, string>{
			{0,"Charlie, we received your information from Base X."},
			{1,"Sir, base X is just their outer base, they have a deeper base inside, that's where the commander buys raw materials."},
			{2,"We have updated your coordinates, and we are determining the location of that base"},
			{3,"It has results, it is in the north, deep into the forest and about 15km away from us, we will send coordinates and location details for you."},
			{4,"Contact us whenever you need"},
			{5,"Yes sir !"}


			
		};

		// English twin of TALK_DESVN3, keys 0 to 6. It is the last table the static constructor
		// fills.
		TALK_DESEN3 = new Dictionary<int, string>{
			{0,"Sir. We need support"},
			{1,"What happened Charlie?"},
			{2,"After I destroyed the base inside, they sent orders to the main factory in the town, they wanted to move the entire shipment."},
			{3,"Please send us the coordinates Charlie !"},
			{4,"Sir! Coordinates have been uploaded to the screen."},
			{5,"We will send a helicopter to pick you up and mobilize the entire force to the production site to assist you"},
			{6,"Yes sir !"}
			
		};

	}

}
