/*
 * Ids of the sound events, grouped by the speech and sound bank of each location. The ids
 * are unique across banks; SoundSystem finds an event by id. Numbered lines keep their numbers
 * within a bank, and a named first event keeps room for the ones after it, because callers walk
 * runs of ids (kr_sr004 to kr_sr007, snd_lokacja1 plus 0 to 2).
 */
public class SoundSystemEvents
{
	/// <summary>
	/// All ids are const and compiled into each caller. SoundEvent loads its clip from Resources
	/// under Sounds plus the id, and the same id goes to SubtitlesManager, so changing a number
	/// here changes which clip and subtitle are played.
	/// </summary>
	public class FarmaSpeech
	{
		public class Farma
		{
			public const int santiago_budzi_sie = 1;
			public const int santiago_spi = 2;
			public const int snd_farma_fotel = 3;
		}
	}

	public class LupaSpeech
	{
		public class Lupa
		{
			/// <summary>
			/// In this bank each id is the line number plus 4: al_lp001 is 5 and kr_lp114 is 118.
			/// Line numbers without a name keep their ids unused, such as 015 at 19 or 105 at 109.
			/// Id 4, between this bank and FarmaSpeech, is unnamed.
			/// </summary>
			public const int al_lp001 = 5;
			public const int al_lp022 = 26;
			public const int al_lp038 = 42;
			/// <summary>
			/// The fe_ and al_ lines share the numbering of the kr_ lines, so fe_lp020 at 24 sits
			/// between kr_lp017 at 21 and kr_lp021 at 25.
			/// </summary>
			public const int fe_lp020 = 24;
			public const int fe_lp024 = 28;
			public const int fe_lp028 = 32;
			public const int fe_lp030 = 34;
			public const int fe_lp035 = 39;
			public const int kr_lp002 = 6;
			public const int kr_lp003 = 7;
			public const int kr_lp004 = 8;
			public const int kr_lp005 = 9;
			public const int kr_lp006 = 10;
			public const int kr_lp007 = 11;
			public const int kr_lp008 = 12;
			public const int kr_lp009 = 13;
			public const int kr_lp010 = 14;
			public const int kr_lp011 = 15;
			public const int kr_lp012 = 16;
			public const int kr_lp013 = 17;
			public const int kr_lp014 = 18;
			public const int kr_lp016 = 20;
			public const int kr_lp017 = 21;
			public const int kr_lp021 = 25;
			public const int kr_lp023 = 27;
			public const int kr_lp025 = 29;
			public const int kr_lp029 = 33;
			public const int kr_lp031 = 35;
			public const int kr_lp033 = 37;
			public const int kr_lp037 = 41;
			public const int kr_lp040 = 44;
			public const int kr_lp041 = 45;
			public const int kr_lp042 = 46;
			public const int kr_lp043 = 47;
			public const int kr_lp044 = 48;
			public const int kr_lp045 = 49;
			public const int kr_lp046 = 50;
			public const int kr_lp048 = 52;
			public const int kr_lp049 = 53;
			public const int kr_lp050 = 54;
			public const int kr_lp051 = 55;
			public const int kr_lp052 = 56;
			public const int kr_lp053 = 57;
			public const int kr_lp054 = 58;
			public const int kr_lp055 = 59;
			public const int kr_lp056 = 60;
			public const int kr_lp057 = 61;
			public const int kr_lp058 = 62;
			public const int kr_lp059 = 63;
			public const int kr_lp060 = 64;
			public const int kr_lp061 = 65;
			public const int kr_lp062 = 66;
			public const int kr_lp063 = 67;
			public const int kr_lp064 = 68;
			public const int kr_lp065 = 69;
			public const int kr_lp066 = 70;
			public const int kr_lp067 = 71;
			public const int kr_lp068 = 72;
			public const int kr_lp069 = 73;
			public const int kr_lp070 = 74;
			public const int kr_lp071 = 75;
			public const int kr_lp072 = 76;
			public const int kr_lp073 = 77;
			public const int kr_lp074 = 78;
			public const int kr_lp075 = 79;
			public const int kr_lp076 = 80;
			public const int kr_lp077 = 81;
			public const int kr_lp078 = 82;
			public const int kr_lp079 = 83;
			public const int kr_lp080 = 84;
			public const int kr_lp081 = 85;
			public const int kr_lp082 = 86;
			public const int kr_lp083 = 87;
			public const int kr_lp084 = 88;
			public const int kr_lp085 = 89;
			public const int kr_lp086 = 90;
			public const int kr_lp087 = 91;
			public const int kr_lp088 = 92;
			public const int kr_lp089 = 93;
			public const int kr_lp090 = 94;
			public const int kr_lp091 = 95;
			public const int kr_lp092 = 96;
			public const int kr_lp093 = 97;
			public const int kr_lp094 = 98;
			public const int kr_lp095 = 99;
			public const int kr_lp096 = 100;
			public const int kr_lp097 = 101;
			public const int kr_lp098 = 102;
			public const int kr_lp099 = 103;
			public const int kr_lp100 = 104;
			public const int kr_lp101 = 105;
			public const int kr_lp102 = 106;
			public const int kr_lp103 = 107;
			public const int kr_lp104 = 108;
			public const int kr_lp106 = 110;
			public const int kr_lp107 = 111;
			public const int kr_lp108 = 112;
			public const int kr_lp109 = 113;
			public const int kr_lp110 = 114;
			public const int kr_lp111 = 115;
			public const int kr_lp112 = 116;
			public const int kr_lp113 = 117;
			public const int kr_lp114 = 118;
		}
	}

	public class PK1Speech
	{
		public class PK1
		{
			/// <summary>
			/// Ids here follow the ordinal order of the names, not their numbers. na_dod1 is 119,
			/// na_dod11 is 120, and na_dod2 only comes at 129, so na_dod1 plus 1 is na_dod11, not
			/// na_dod2.
			/// </summary>
			public const int na_dod1 = 119;
			public const int na_dod11 = 120;
			public const int na_dod12 = 121;
			public const int na_dod13 = 122;
			public const int na_dod14 = 123;
			public const int na_dod15 = 124;
			public const int na_dod16 = 125;
			public const int na_dod17 = 126;
			public const int na_dod18 = 127;
			public const int na_dod19 = 128;
			public const int na_dod2 = 129;
			public const int na_dod20 = 130;
			public const int na_dod3 = 131;
			public const int na_dod4 = 132;
			public const int na_dod5 = 133;
			public const int na_dod6 = 134;
			public const int na_dod7 = 135;
			public const int na_dod8 = 136;
			public const int na_dod9 = 137;
			public const int na_pk001 = 138;
			public const int na_pk007 = 139;
			public const int na_pk009 = 140;
			/// <summary>
			/// na_pk013a and na_pk013b take two ids, 141 and 142, for one line number.
			/// </summary>
			public const int na_pk013a = 141;
			public const int na_pk013b = 142;
			public const int na_pk014 = 143;
			public const int na_pk015 = 144;
			public const int na_pk017 = 145;
			public const int na_pk018 = 146;
			public const int na_pk019 = 147;
			public const int na_pk020 = 148;
			public const int na_pk021 = 149;
			public const int na_pk022 = 150;
			public const int na_pk024 = 151;
			/// <summary>
			/// re_dod10 is 152, outside the na_dod run of 119 to 137, so a walk over the na_dod ids
			/// never reaches it.
			/// </summary>
			public const int re_dod10 = 152;
			public const int re_pk002 = 153;
			public const int re_pk008 = 154;
			public const int re_pk010 = 155;
			public const int re_pk016 = 156;
			public const int re_pk023 = 157;
			/// <summary>
			/// The sfx events close this bank at 158 to 161, and PK2Speech continues at 162.
			/// </summary>
			public const int sfxCrash = 158;
			public const int sfxObrazPut = 159;
			public const int sfxPralkaPut = 160;
			public const int sfxSerPut = 161;
		}
	}

	public class PK2Speech
	{
		public class PK2
		{
			public const int sfxDiselJeLoop = 162;
		}
	}

	public class PSBSpeech
	{
		public class PSB
		{
			public const int snd_psbur_mlotek = 163;
			public const int snd_psbur_wiertlo_loop = 164;
		}
	}

	public class RuchOporuSpeech
	{
		public class RuchOporu
		{
			/// <summary>
			/// The two RuchOporu sounds sit at 165 and 166, between PSB at 163 to 164 and
			/// Sklepienie from 167.
			/// </summary>
			public const int snd_windadrzwi = 165;
			public const int snd_wlacznik = 166;
		}
	}

	public class SklepienieSpeech
	{
		public class Sklepienie
		{
			public const int sfxSklMlotekLoop = 167;
			public const int sfxSklPrzedmiot = 168;
			public const int sfxSklZapadka = 169;
		}
	}

	public class SortowniaSpeech
	{
		public class Sortownia
		{
			/// <summary>
			/// Each id here is the line number plus 170: kr_sr003 is 173, and na_sr001, listed
			/// last, is 171. Ids 170 and 172 have no name, nor do 175 and 176, which a walk from
			/// kr_sr004 to kr_sr007 passes.
			/// </summary>
			public const int kr_sr003 = 173;
			public const int kr_sr004 = 174;
			public const int kr_sr007 = 177;
			public const int kr_sr008 = 178;
			public const int kr_sr011 = 181;
			public const int kr_sr012 = 182;
			public const int kr_sr015 = 185;
			public const int kr_sr016 = 186;
			public const int kr_sr019 = 189;
			public const int kr_sr020 = 190;
			public const int kr_sr023 = 193;
			public const int kr_sr024 = 194;
			public const int kr_sr028 = 198;
			public const int kr_sr029 = 199;
			public const int kr_sr032 = 202;
			public const int kr_sr033 = 203;
			public const int kr_sr036 = 206;
			public const int kr_sr041 = 211;
			public const int kr_sr043 = 213;
			public const int kr_sr044 = 214;
			public const int kr_sr046 = 216;
			public const int kr_sr047 = 217;
			public const int kr_sr048 = 218;
			public const int kr_sr050 = 220;
			public const int kr_sr053 = 223;
			public const int kr_sr054 = 224;
			public const int na_sr001 = 171;
		}
	}

	public class TasksSpeech
	{
		public class Tasks
		{
			/// <summary>
			/// Ids 226 to 232, between kr_dod63a and snd_drewno1, have no name here.
			/// </summary>
			public const int kr_dod63a = 225;
			public const int snd_drewno1 = 233;
			public const int snd_focus = 234;
			public const int snd_krok1 = 235;
			public const int snd_load = 236;
			/// <summary>
			/// snd_lokacja1 plus 1 and plus 2 are 238 and 239, the unnamed ids just before
			/// snd_notes_otworz at 240.
			/// </summary>
			public const int snd_lokacja1 = 237;
			public const int snd_notes_otworz = 240;
			public const int snd_nowy_przedmiot = 241;
			public const int snd_wybor_ikony_2 = 242;
			/// <summary>
			/// task_30 to task_37 run from 243 to 250 in step, so task_30 plus n is task_(30+n) for
			/// n up to 7. task_12 comes after them at 251, so that walk cannot reach it.
			/// </summary>
			public const int task_30 = 243;
			public const int task_31 = 244;
			public const int task_32 = 245;
			public const int task_33 = 246;
			public const int task_34 = 247;
			public const int task_35 = 248;
			public const int task_36 = 249;
			public const int task_37 = 250;
			public const int task_12 = 251;
		}
	}

	public class WiezienieSpeech
	{
		public class Wiezienie
		{
			/// <summary>
			/// 252 lies between task_12 at 251 and al_ws022 at 253.
			/// </summary>
			public const int snd_wie_kretesspi = 252;
		}
	}

	public class WysypiskoSpeech
	{
		public class Wysypisko
		{
			public const int al_ws022 = 253;
			public const int al_ws023 = 254;
			public const int al_ws024 = 255;
			/// <summary>
			/// snd_Wysyp_woda0 to snd_Wysyp_woda4 are 256 to 260, so woda0 plus n for n from 0 to 4
			/// covers the run. 260 is the highest id in these banks.
			/// </summary>
			public const int snd_Wysyp_woda0 = 256;
			public const int snd_Wysyp_woda1 = 257;
			public const int snd_Wysyp_woda2 = 258;
			public const int snd_Wysyp_woda3 = 259;
			public const int snd_Wysyp_woda4 = 260;
		}
	}
}
