/*
 * Declares three input kinds: left, right and play.
 */
using UnityEngine;

[System.Serializable]
public enum keys{left, right, play};
