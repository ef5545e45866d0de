using UnityEngine;

public class Gold
{
    /// <summary>
    /// Blocks of ten per difficulty tier, per the inline labels.
    /// </summary>
    public static float[] coefficient = new float[]
    {
     1, 2, 3, 5, 8, 10, 20, 30, 50, 10,//Обычное
     10, 20, 30, 50, 80, 100, 200, 300, 500, 100,//Жесткое
     100, 200, 300, 500, 800, 1000, 2000, 3000, 5000, 1000,//Сложное
     1000, 2000, 3000, 5000, 8000, 10000, 20000, 30000, 50000, 10000,//сверхсложное
     10000, 20000, 30000, 50000, 80000, 100000, 200000, 300000, 800000, 100000
    };

}
