/// <summary>
/// Holds per-landmark audio URLs as static strings, with one field per language: catalan, spanish,
/// english and russian.
/// </summary>
public class Pedrera {

	public static string catalan = "https://media.example/audio/Catalan/Pedrera_Catalan.mp3";
	public static string spanish = "https://media.example/audio/Spanish/Pedrera_Spanish.mp3";
	public static string english = "https://media.example/audio/English/Pedrera_English.mp3";
	public static string russian = "https://media.example/audio/Russian/Pedrera_Russian.mp3";
}
/// <summary>
/// Has the same four language fields as Pedrera. These fields are not readonly, so any code can
/// reassign them at runtime.
/// </summary>
public class SagradaFamilia {

	public static string catalan = "https://media.example/audio/Catalan/Sagrada_Familia_Catalan.mp3";
	public static string spanish = "https://media.example/audio/Spanish/Sagrada_Familia_Spanish.mp3";
	public static string english = "https://media.example/audio/English/Sagrada_Familia_English.mp3";
	public static string russian = "https://media.example/audio/Russian/Sagrada_Familia_Russian.mp3";
}
