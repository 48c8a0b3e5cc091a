/*
 * Ids of the sound events, grouped by the speech and sound bank of each location. The ids
 * are unique across banks; SoundSystem finds an event by id.
 */
public class SoundSystemEvents
{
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
			public const int al_lp001 = 4;
			public const int al_lp022 = 5;
			public const int al_lp038 = 6;
			public const int fe_lp020 = 7;
			public const int fe_lp024 = 8;
			public const int fe_lp028 = 9;
			public const int fe_lp030 = 10;
			public const int fe_lp035 = 11;
			public const int kr_lp002 = 12;
			public const int kr_lp003 = 13;
			public const int kr_lp004 = 14;
			public const int kr_lp005 = 15;
			public const int kr_lp006 = 16;
			public const int kr_lp007 = 17;
			public const int kr_lp008 = 18;
			public const int kr_lp009 = 19;
			public const int kr_lp010 = 20;
			public const int kr_lp011 = 21;
			public const int kr_lp012 = 22;
			public const int kr_lp013 = 23;
			public const int kr_lp014 = 24;
			public const int kr_lp016 = 25;
			public const int kr_lp017 = 26;
			public const int kr_lp021 = 27;
			public const int kr_lp023 = 28;
			public const int kr_lp025 = 29;
			public const int kr_lp029 = 30;
			public const int kr_lp031 = 31;
			public const int kr_lp033 = 32;
			public const int kr_lp037 = 33;
			public const int kr_lp040 = 34;
			public const int kr_lp041 = 35;
			public const int kr_lp042 = 36;
			public const int kr_lp043 = 37;
			public const int kr_lp044 = 38;
			public const int kr_lp045 = 39;
			public const int kr_lp046 = 40;
			public const int kr_lp048 = 41;
			public const int kr_lp049 = 42;
			public const int kr_lp050 = 43;
			public const int kr_lp051 = 44;
			public const int kr_lp052 = 45;
			public const int kr_lp053 = 46;
			public const int kr_lp054 = 47;
			public const int kr_lp055 = 48;
			public const int kr_lp056 = 49;
			public const int kr_lp057 = 50;
			public const int kr_lp058 = 51;
			public const int kr_lp059 = 52;
			public const int kr_lp060 = 53;
			public const int kr_lp061 = 54;
			public const int kr_lp062 = 55;
			public const int kr_lp063 = 56;
			public const int kr_lp064 = 57;
			public const int kr_lp065 = 58;
			public const int kr_lp066 = 59;
			public const int kr_lp067 = 60;
			public const int kr_lp068 = 61;
			public const int kr_lp069 = 62;
			public const int kr_lp070 = 63;
			public const int kr_lp071 = 64;
			public const int kr_lp072 = 65;
			public const int kr_lp073 = 66;
			public const int kr_lp074 = 67;
			public const int kr_lp075 = 68;
			public const int kr_lp076 = 69;
			public const int kr_lp077 = 70;
			public const int kr_lp078 = 71;
			public const int kr_lp079 = 72;
			public const int kr_lp080 = 73;
			public const int kr_lp081 = 74;
			public const int kr_lp082 = 75;
			public const int kr_lp083 = 76;
			public const int kr_lp084 = 77;
			public const int kr_lp085 = 78;
			public const int kr_lp086 = 79;
			public const int kr_lp087 = 80;
			public const int kr_lp088 = 81;
			public const int kr_lp089 = 82;
			public const int kr_lp090 = 83;
			public const int kr_lp091 = 84;
			public const int kr_lp092 = 85;
			public const int kr_lp093 = 86;
			public const int kr_lp094 = 87;
			public const int kr_lp095 = 88;
			public const int kr_lp096 = 89;
			public const int kr_lp097 = 90;
			public const int kr_lp098 = 91;
			public const int kr_lp099 = 92;
			public const int kr_lp100 = 93;
			public const int kr_lp101 = 94;
			public const int kr_lp102 = 95;
			public const int kr_lp103 = 96;
			public const int kr_lp104 = 97;
			public const int kr_lp106 = 98;
			public const int kr_lp107 = 99;
			public const int kr_lp108 = 100;
			public const int kr_lp109 = 101;
			public const int kr_lp110 = 102;
			public const int kr_lp111 = 103;
			public const int kr_lp112 = 104;
			public const int kr_lp113 = 105;
			public const int kr_lp114 = 106;
		}
	}

	public class PK1Speech
	{
		public class PK1
		{
			public const int na_dod1 = 107;
			public const int na_dod11 = 108;
			public const int na_dod12 = 109;
			public const int na_dod13 = 110;
			public const int na_dod14 = 111;
			public const int na_dod15 = 112;
			public const int na_dod16 = 113;
			public const int na_dod17 = 114;
			public const int na_dod18 = 115;
			public const int na_dod19 = 116;
			public const int na_dod2 = 117;
			public const int na_dod20 = 118;
			public const int na_dod3 = 119;
			public const int na_dod4 = 120;
			public const int na_dod5 = 121;
			public const int na_dod6 = 122;
			public const int na_dod7 = 123;
			public const int na_dod8 = 124;
			public const int na_dod9 = 125;
			public const int na_pk001 = 126;
			public const int na_pk007 = 127;
			public const int na_pk009 = 128;
			public const int na_pk013a = 129;
			public const int na_pk013b = 130;
			public const int na_pk014 = 131;
			public const int na_pk015 = 132;
			public const int na_pk017 = 133;
			public const int na_pk018 = 134;
			public const int na_pk019 = 135;
			public const int na_pk020 = 136;
			public const int na_pk021 = 137;
			public const int na_pk022 = 138;
			public const int na_pk024 = 139;
			public const int re_dod10 = 140;
			public const int re_pk002 = 141;
			public const int re_pk008 = 142;
			public const int re_pk010 = 143;
			public const int re_pk016 = 144;
			public const int re_pk023 = 145;
			public const int sfxCrash = 146;
			public const int sfxObrazPut = 147;
			public const int sfxPralkaPut = 148;
			public const int sfxSerPut = 149;
		}
	}

	public class PK2Speech
	{
		public class PK2
		{
			public const int sfxDiselJeLoop = 150;
		}
	}

	public class PSBSpeech
	{
		public class PSB
		{
			public const int snd_psbur_mlotek = 151;
			public const int snd_psbur_wiertlo_loop = 152;
		}
	}

	public class RuchOporuSpeech
	{
		public class RuchOporu
		{
			public const int snd_windadrzwi = 153;
			public const int snd_wlacznik = 154;
		}
	}

	public class SklepienieSpeech
	{
		public class Sklepienie
		{
			public const int sfxSklMlotekLoop = 155;
			public const int sfxSklPrzedmiot = 156;
			public const int sfxSklZapadka = 157;
		}
	}

	public class SortowniaSpeech
	{
		public class Sortownia
		{
			public const int kr_sr003 = 158;
			public const int kr_sr004 = 159;
			public const int kr_sr007 = 160;
			public const int kr_sr008 = 161;
			public const int kr_sr011 = 162;
			public const int kr_sr012 = 163;
			public const int kr_sr015 = 164;
			public const int kr_sr016 = 165;
			public const int kr_sr019 = 166;
			public const int kr_sr020 = 167;
			public const int kr_sr023 = 168;
			public const int kr_sr024 = 169;
			public const int kr_sr028 = 170;
			public const int kr_sr029 = 171;
			public const int kr_sr032 = 172;
			public const int kr_sr033 = 173;
			public const int kr_sr036 = 174;
			public const int kr_sr041 = 175;
			public const int kr_sr043 = 176;
			public const int kr_sr044 = 177;
			public const int kr_sr046 = 178;
			public const int kr_sr047 = 179;
			public const int kr_sr048 = 180;
			public const int kr_sr050 = 181;
			public const int kr_sr053 = 182;
			public const int kr_sr054 = 183;
			public const int na_sr001 = 184;
		}
	}

	public class TasksSpeech
	{
		public class Tasks
		{
			public const int kr_dod63a = 185;
			public const int snd_drewno1 = 186;
			public const int snd_focus = 187;
			public const int snd_krok1 = 188;
			public const int snd_load = 189;
			public const int snd_lokacja1 = 190;
			public const int snd_notes_otworz = 191;
			public const int snd_nowy_przedmiot = 192;
			public const int snd_wybor_ikony_2 = 193;
			public const int task_30 = 194;
			public const int task_31 = 195;
			public const int task_32 = 196;
			public const int task_33 = 197;
			public const int task_34 = 198;
			public const int task_35 = 199;
			public const int task_36 = 200;
			public const int task_37 = 201;
			public const int task_12 = 211;
		}
	}

	public class WiezienieSpeech
	{
		public class Wiezienie
		{
			public const int snd_wie_kretesspi = 202;
		}
	}

	public class WysypiskoSpeech
	{
		public class Wysypisko
		{
			public const int al_ws022 = 203;
			public const int al_ws023 = 204;
			public const int al_ws024 = 205;
			public const int snd_Wysyp_woda0 = 206;
			public const int snd_Wysyp_woda1 = 207;
			public const int snd_Wysyp_woda2 = 208;
			public const int snd_Wysyp_woda3 = 209;
			public const int snd_Wysyp_woda4 = 210;
		}
	}
}
