/*
 * Serializable location ids: None is -2, Any is -1, and the rest run 0 (Menu) to 27
 * (LastLocation), so an insertion shifts every later value.
 */
using System;

[Serializable]
public enum Location
{
	None = -2,
	Any,
	Menu,
	PiwnicaKretesa1,
	PiwnicaKretesa2,
	Wiezienie,
	Wysypisko,
	PrzedSiedzibaBurmistrza,
	Rynek,
	Farma,
	SiedzibaBurmistrza,
	RuchOporu,
	Zsyp,
	Wioska,
	GrotaWeza,
	WnetrzeWeza,
	Sklepienie,
	DnoJeziora,
	GniazdoSzczurow,
	Lupa,
	Sortownia,
	SklepienieOutro,
	PrzedSiedzibaBurmistrzaOutro,
	GrotaWezaOutro,
	Epizod,
	EmptyScene,
	Outro,
	PlayMovieScene,
	loadingScene,
	LastLocation
}
