/// <summary>
/// Serializable set of three float measurements: bust, waist and hips.
/// </summary>
[System.Serializable]
public class CharacterMeasurements
    {
        public float bust;
        public float waist;
        public float hips;
    }
