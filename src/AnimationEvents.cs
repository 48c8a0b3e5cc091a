/*
 * Declares named integer indices grouped two levels deep, first by scene or screen and then by
 * asset group within it. Each inner class numbers its names consecutively from zero. The first
 * name in a declarator list has no initializer, so it takes 0, the default value of a static int.
 * The values are static readonly fields, not constants, so they are read at run time and cannot
 * serve as switch case labels.
 */
using UnityEngine;

/// <summary>
/// A new name keeps the pattern by taking the number after the current last one, e.g. 10 after
/// lampa = 9 in PrzedSiedzibaBurmistrza.scena.
/// </summary>
public static class AnimationEvents {
	public static class PrzedSiedzibaBurmistrza {
		/// <summary>
		/// bkg has no initializer, so it is 0, followed by _2plan at 1 through pomnik at 9; the
		/// leading underscore lets names that begin with a digit compile.
		/// </summary>
		public static class scena { 	public static readonly int bkg, _2plan = 1, plansza = 2, obwieszczenia = 3, _1plan = 4, elementy = 5, wrota = 6, 	maszyna = 7, lampa = 8, pomnik = 9; }
		/// <summary>
		/// sciezka holds one index, maska, at 0.
		/// </summary>
		public static class sciezka { 	public static readonly int maska = 0; }
	}
	
	public static class Sortownia {
		/// <summary>
		/// frame is 0, and the list carries on across the line break up to rightarrows at 8; a line
		/// break inside a declarator list does not restart the numbering.
		/// </summary>
		public static class sortowniahelp {  public static readonly int frame, track = 1, tracklines = 2, trackwheels = 3, trash = 4, carriages = 5, trasharrow = 6, 
																		leftarrows = 7, rightarrows = 8; };
		/// <summary>
		/// Here scena is a field at 0, whereas in PrzedSiedzibaBurmistrza scena is a nested class.
		/// </summary>
		public static class sortowniascena {  public static readonly int scena, _1plan = 1; };
		/// <summary>
		/// mainmenu is 0 through exit at 10, eleven entries in all.
		/// </summary>
		public static class sortowniamenu { public static readonly int mainmenu, mainexit = 1, mianstart = 2, possiblescore = 3, chancesframe = 4,
												firstchance = 5, secondchance = 6, thirdchance = 7, score = 8, smallmenu = 9, exit = 10; };
		public static class sortowniaelementy {  public static readonly int wagon, kolowagon = 1, tasma1 = 2, tasma2 = 3, tasma3 = 4, metal = 5, 	papier = 6, szklo = 7, odpadki = 8, plastik = 9, lampki = 10; }
	}
	
	public static class Global {
		/// <summary>
		/// notes and notes_en declare the same five names with the same numbers, plansze 0 to
		/// skreslenia 4, so a name has one value in both groups.
		/// </summary>
		public static class notes { public static readonly int plansze, buttons = 1, options = 2, ramka = 3, skreslenia = 4; }
		public static class notes_en { public static readonly int plansze, buttons = 1, options = 2, ramka = 3, skreslenia = 4; }
		/// <summary>
		/// elementy is 0, and the list runs to quicksave at 14, fifteen entries.
		/// </summary>
		public static class gameui { public static readonly int elementy, liczby = 1, kurek = 2, hint = 3, buttons = 4, walk = 5, piesos = 6, kursory = 7,
							podklad = 8, avatary = 9, avatary_ambient = 10, offspeak = 11, tutorial = 12, dialogs = 13, quicksave = 14; }
		public static class loadingi { public static readonly int plansze, episode = 1; }
	}
	
	public static class PK1 {
		public static class scena { public static readonly int bkg, elementy = 1, _1plan = 2; }
		public static class maska { public static readonly int mask = 0; }
	}
	
	public static class IPadMenu {
		/// <summary>
		/// The iPad menu numbers its buttons differently from MainMenu.menuart: newgamebutton is 2
		/// here but 3 there, so values from one group cannot stand in for the other.
		/// </summary>
		public static class menuart { public static readonly int bkg, backbuttons = 1, newgamebutton = 2, loadgame = 3, optionsbutton = 4, creditsbutton = 5, savedgameframes = 6, 	volumecrosses = 7, optionsticks = 8, btns = 9; }
		public static class credits { public static readonly int napisy = 0;}
	}
	
	public static class SiedzibaWnetrze {
		public static class scena { public static readonly int bkg, _1plan = 1, elementy = 2, nakladka = 3; }
		public static class maska { public static readonly int mask = 0; }
	}
	
	public static class MainMenu {
		/// <summary>
		/// bkg is 0 through loadbutton at 18; the names after the line break continue from
		/// savedgameframes at 7.
		/// </summary>
		public static class menuart { public static readonly int bkg, backbuttons = 1, exitbutton = 2, newgamebutton = 3, continuebutton = 4, optionsbutton = 5, creditsbutton = 6, 
				savedgameframes = 7, creditsframe = 8, resolutiontexts = 9, awaysruninfo = 10, popupframe = 11, volumecrosses = 12, optionsticks = 13, 	languagebuttons = 14, yespopupbutton = 15, 	nopopupbutton = 16, langoff = 17, loadbutton = 18 ; }
		public static class credits { public static readonly int napisy = 0;}
		/// <summary>
		/// exittext is 0 through loadgametext at 18, the same count as menuart, though equal
		/// numbers need not name matching items: 3 is newgamebutton in menuart but optionstext
		/// here.
		/// </summary>
		public static class menutext { public static readonly int exittext, newgametext = 1, continuetext = 2, optionstext = 3, creditstext = 4, 	continuebacktext = 5, musicvolumetext = 6, 	sfxspeechvolumetext = 7, 
						sndofftext = 8, alwaysruntext = 9, alwaysrunontext = 10, alwaysrunofftext = 11,	resolutiontext = 12, creditstitletext = 13, optionsbacktext = 14, creditsbacktext = 15, popupyestext = 16, 
						popupnotext = 17, loadgametext = 18 ;}
	}
	
	public static class Rynek {
		/// <summary>
		/// Rynek declares maska before scena; the order of the inner classes has no effect on their
		/// values.
		/// </summary>
		public static class maska { public static readonly int mask = 0; }
		public static class scena { public static readonly int bkg, elementy = 1, stragan = 2, _1plan = 3, okienko = 4, obiweszczenia = 5, nakladkar = 6; }
	}
	
	public static class PK2 {
		/// <summary>
		/// The first entry here is chomik_idzie rather than bkg, so it holds index 0; the list ends
		/// with chomik_biegnie at 17.
		/// </summary>
		public static class scena { public static readonly int chomik_idzie, chomik_schyla = 1, chomik_je = 2, root = 3, zaslonki = 4, elementy = 5, 	linadol = 6, linasrodek = 7, linagora = 8, 
					lina = 9, klatka = 10, kolowrotek = 11, szpula = 12, rower = 13, lancuch = 14, _1plan = 15, klatkaspada = 16, chomik_biegnie = 17; }
		public static class maska { public static readonly int mask = 0; }
	}
	
	public static class Wiezienie {
		public static class scena { public static readonly int bkg, scenaall = 1, elementy = 2, _1plan = 3, obwieszczenia = 4, lampa = 5, okienko = 6; }
		public static class maska { public static readonly int mask = 0; }
	}
	
	public static class Lupa {
		public static class lupaipadhelp { 	public static readonly int helpframe, helpphoto = 1,  helpmagnifier = 2, helphand = 3; }
		/// <summary>
		/// background is 0 through paper at 9.
		/// </summary>
		public static class lupa { 	public static readonly int background, 	magnifier = 1, tick = 2, checkbox = 3, photos = 4, questionmark = 5,
				lamp = 6, pencils = 7, idont = 8, paper = 9; }
	}
	
	public static class Farma {
		/// <summary>
		/// bkg is 0 through nakladki at 7, with elementy1 at 2 and elementy2 at 3.
		/// </summary>
		public static class scena { public static readonly int bkg, scenaall = 1, elementy1 = 2, elementy2 = 3, _1plan = 4, barakowoz = 5, obwieszczenia = 6, nakladki = 7; }
		public static class maska { public static readonly int mask = 0; }
	}
	
	public static class Wioska {
		public static class maska { public static readonly int mask = 0; }
		public static class scena  { public static readonly int bkg, _1plan = 1, elementy = 2, stworek = 3, kokosy = 4, brama = 5; }
	}
	
	public static class GrotaWeza {
		/// <summary>
		/// wybuch holds a single index, bum, at 0.
		/// </summary>
		public static class wybuch { public static readonly int bum = 0; }
		public static class maska { public static readonly int mask = 0; }
		/// <summary>
		/// The scene group here is named grotaweza rather than scena, running from bkg at 0 to waz
		/// at 6.
		/// </summary>
		public static class grotaweza { public static readonly int bkg, dziura = 1, elementy = 2, wsiegnik = 3, _1plan = 4, slon = 5, waz = 6; }
	}
	
	public static class Zsyp {
		public static class maska { public static readonly int mask = 0; }
		public static class scena { public static readonly int bkg, elementy = 1, _1plan = 2, balony = 3, dodatki = 4; }
	}
	
	public static class Oferta {
		public static class oferta { public static readonly int klatki = 0; }
	}
	
	public static class Sklepienie {
		public static class scena { public static readonly int bkg, glowne = 1, _1plan = 2, elementy = 3; }
		public static class maska { public static readonly int mask = 0; }
	}
	
	public static class StartScene {
		public static class startscene { public static readonly int plansza = 0; }
	}
	
	public static class Wysypisko {
		public static class maska { public static readonly int mask = 0; }
		/// <summary>
		/// bkg is 0 through obwieszczenie at 15; the five chlust entries take 4 to 8.
		/// </summary>
		public static class scena { public static readonly int bkg, scenaall = 1, _1plan = 2, element = 3, chlusta = 4, chlustb = 5, chlustc = 6, chlustd = 7, chluste = 8, 
				kapanie = 9, klapa = 10, drzwi = 11, lampa = 12, 	barakowoz = 13,  zawory = 14, 	obwieszczenie = 15; }
	}
	
	public static class RuchOporu {
		/// <summary>
		/// _1plan comes first and takes 0, with background at 1, the reverse of groups such as PK1
		/// where bkg is 0; the list runs up to zarowka5pom at 32.
		/// </summary>
		public static class scena { public static readonly int _1plan, background = 1, nakladka1pom = 2, 	drzwi1pom = 3, toaleta1pom = 4, nakladka2pom = 5, 	wlacznik2pom = 6, blask2pom = 7, 
			nakladka3pom = 8, wlacznik3pom = 9, zarowka3pom = 10, flaga3pom = 11, blask3pom = 12, nakladka4pom = 13, wlacznik4pom = 14, leweokokrokodyl4pom = 15, praweokokrokodyl4pom = 16,
			budyn4pom = 17, maszyna4pom = 18, maszynaekran4pom = 19, maszynawajcha4pom = 20,blask4pom = 21, 	maszynapulpit = 22,
			nakladka5pom = 23,drzwi5pom = 24, zdjecie5pom = 25, lupa5pom = 26, projektor5pom = 27, soczewka5pom = 28, _1graty5pom = 29, _2graty5pom = 30, _3graty5pom = 31, zarowka5pom = 32; }
		public static class maska { public static readonly int mask = 0; }
		/// <summary>
		/// RuchOporu carries both maska.mask and sciezka.maska, each at 0.
		/// </summary>
		public static class sciezka { public static readonly int maska = 0; }
	}
	
	public static class GniazdoSzczurow {
		/// <summary>
		/// bkg is 0 through wodaszyb2 at 26, with the gora and dol pairs alternating from 7 to 12.
		/// </summary>
		public static class scena { public static readonly int bkg, beczki = 1, rury = 2, zbiornik = 3, studnia = 4, strumyk = 5, kolo = 6, 
			gora1 = 7, dol1 = 8, gora2 = 9, dol2 = 10, gora3 = 11, dol3 = 12, 	wajchy = 13, plaster = 14, motylek = 15, gasnica = 16, zawor = 17,
			zawor_anim = 18, 	kompresor = 19,  kaczka = 20, nozyczki = 21, woda = 22, 	_1plan = 23,  	swiatla = 24 , 	wodaszyb1 = 25,  wodaszyb2 = 26; }
		public static class maska { public static readonly int mask = 0; }
	}
	
	public static class DnoJeziora {
		/// <summary>
		/// bkg is 0 through bable6 at 27, with the six bable entries at 22 to 27.
		/// </summary>
		public static class scena { public static readonly int bkg, plansza = 1, _1plan = 2, ziarno = 3, trawa = 4, wajha = 5, zawor = 6, sluzy = 7, zbiorniknakladka = 8, magnes = 9,
			zbiornikwoda = 10, pomnikklapa = 11, pomniknakladka = 12, pomnikkrety = 13,  mikser = 14, szabla = 15, bagietka = 16, sierp = 17, wedka = 18,
			kielnia = 19, ukelele = 20, mlot = 21, bable1 = 22, bable2 = 23,bable3 = 24, bable4 = 25, bable5 = 26, bable6 = 27; }
		public static class maska { public static readonly int mask = 0; }
	};
	
	public static class WnetrzeWeza {
		/// <summary>
		/// The largest group, running from bkg at 0 to macka_srodek_4 at 41.
		/// </summary>
		public static class scena { public static readonly int bkg, elementy = 1, jelito1plan = 2, trabka = 3, talerz = 4, tuba = 5, werbel = 6, skurczb1 = 7, skurczb2 = 8,
			skurczc1 = 9, skurczc2 = 10, skurcza1 = 11, skurcza2 = 12, skurczd1 = 13, skurczd2 = 14, jelito1 = 15, zoladek1 = 16, macki_elementy = 17,
			macka1 = 18, macka2 = 19, macka3 = 20, macka4 = 21, macka5 = 22, macka6 = 23,
			drzwi = 24, watroba1plan = 25, dziura = 26, watroba_bkg = 27, wyr1 = 28, wyr2 = 29, wyr3 = 30, wyr4 = 31, wyr5 = 32, wyr6 = 33, wyr7 = 34, wyr8 = 35, wyr_dobre = 36 , dzyndzle = 37,
			macka_srodek_1 = 38, macka_srodek_2 = 39, macka_srodek_3 = 40, macka_srodek_4 = 41
			; }
	}
}
