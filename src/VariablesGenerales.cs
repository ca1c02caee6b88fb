public class VariablesGenerales {
	//"ESP" o "ENG"
	public static string idioma = "ESP";
	//"true" activado, cualquier otro valor desactivado
	public static string sonido = "true";
	public static string musica = "true";

	public enum tipoObjeto { Arma, Armadura, Escudo, Guantes, Casco, Botas }

	public enum atributosObjeto { AtaqueFisico, AtaqueMagico, AtaqueCritico, Vida, Mana, Defensa, DefensaMagica, DismRegRugido, ConsummoAtkMagico }
}
