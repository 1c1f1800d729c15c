// How an AI car treats the point it drives to: drive through it or stop on it.
public enum AiPointCondition {
	Pass,
	Stop
}
