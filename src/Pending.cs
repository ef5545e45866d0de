// Placeholders so that MenuAgregator compiles on this branch before the chests (ChestType) and
// spells (MagicInformation) issues are merged: delete this file when they are.
public enum ChestType { }
public class MagicInformation : UnityEngine.MonoBehaviour { }
