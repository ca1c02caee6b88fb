public class Globales {
	//Velocidad de la partida; empieza en la primera de las tres velocidades de FuncionesGenericas
	public static float speed = 4f;
	//Velocidad guardada mientras la partida esta en pausa
	public static float speedcache = 4f;
}
