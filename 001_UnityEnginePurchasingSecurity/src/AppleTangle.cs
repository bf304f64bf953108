namespace UnityEngine.Purchasing.Security {
    public class AppleTangle
    {
        /// <summary>
        /// Decoded in the static initializer, so malformed Base64 throws here and surfaces as a
        /// TypeInitializationException the first time the class is touched.
        /// </summary>
        private static byte[] data = System.Convert.FromBase64String(
        "7uKhp7C2q6SroaO2p+Kyra6robvx9JjyoPPJ8svEwZfGxNHAl5Hz0e3yQwHEyunEw8fHxcDA8kN02ENx/+Sl4kjx" +
        "qDXPQA0cKWHtO5GomabNX/8x6Yvq2Ao8DHd7zBuc3hQJ/4e83Y6pklSDSwa2oMnSQYNF8UhDtqukq6GjtqfioLvi" +
        "o6y74rKjsLZz8poumMbwTqpxTd8cp7E9pZynfqVNynbiNQlu7uKtsnT9w/JOdYENtbXso7Kyrqfsoa2v7aOysq6n" +
        "oaO48kDDtPLMxMGX383Dwz3GxsHAw+hEikQ1z8PDx8fC8qDzyfLLxMGXsKOhtquhp+KxtqO2p6+nrLax7PLGxNHA" +
        "l5Hz0fLTxMGXxsjRyIOysvLTxMGXxsjRyIOysq6n4ousoezzyunEw8fHxcDD1Nyqtraysfjt7bX38PP28vH0mNXP" +
        "8ffy8PL78PP28gKh8bU1+MXulCkYzePMGHix24134q2k4raqp+K2qqes4qOysq6roaPPxMvoRIpENc/Dw8fHwsFA" +
        "w8PCnqb34deJ15vfcVY1NF5cDZJ4A5qSSdtLHDuJrjfFaeDywCra/DqSyxGQp66ro6yhp+KtrOK2qqux4qGnsHf4" +
        "bzbNzMJQyXPj1Oy2F/7PGaDUsq6n4pCtrbbigYPy3NXP8vTy9vDyQMZ58kDBYWLBwMPAwMPA8s/Ey6ukq6Gjtqut" +
        "rOKDt7aqrbCrtrvzypzyQMPTxMGX3+LGQMPK8kDDxvJAw8LEy+hEikQ1oabHw/JDMPLoxPRbju+6dS9OWR4xtVkw" +
        "tBC18o0DQtbpEquFVrTLPDapT+yCZDWFj73dUxnchZIpxy+cu0bvKfRglY6XLnw2sVksEKbNCbuN9hpg/Du6PakK" +
        "xS6/+0FJkeIR+gZzfViNyKk96T6up+KLrKHs8+Ty5sTBl8bJ0d+DsuKBg/JAw+Dyz8TL6ESKRDXPw8PDC9uwN5/M" +
        "F72dWTDnwXiXTY+fzzObZcfLvtWClNPcthF1SeH5hWEXrbKup+KBp7C2q6SroaO2q62s4oO37IJkNYWPvcqc8t3E" +
        "wZff4cba8tTU8tbEwZfGwdHPg7KyrqfikK2ttsTBl9/MxtTG1ukSq4VWtMs8NqlPaWGzUIWRlwNt7YNxOjkhsg8k" +
        "YY674qOxsbevp7Hio6Ghp7K2o6yhp91HQUfZW/+F9TBrWYJM7hZzUtAatqqtsKu2u/PU8tbEwZfGwdHPg7LmICkT" +
        "dbIdzYcj5Qgzr7ovJXfV1aCup+KxtqOspqOwpuK2p7CvseKjTbFDogTZmcvtUHA6hooyovpc1zfio6ym4qGnsLar" +
        "pKuho7arrazishv0vQNFlxtlW3vwgDkaF7NcvGOQah684PcI5xcbzRSpFmDm4dM1Y26LGrRd8danY7VWC+/AwcPC" +
        "w2FAw8fCwUDDzcLyQMPIwEDDw8ImU2vLvYNqWjsTCKRe5qnTEmF5JtnoAd1XXLjOZoVJmRbU9fEJBs2PDNarE6ym" +
        "4qGtrKartqutrLHiraTit7Gnddl/UYDm0OgFzd90j16coQqJQtXE8s3EwZff0cPDPcbH8sHDwz3y3+Ty5sTBl8bJ" +
        "0d+DsrKup+KBp7C2kmhIFxgmPhLLxfVyt7fj");
        private static int[] order = new int[] { 44,8,37,56,22,25,39,26,21,36,28,21,46,37,36,35,26,57,41,47,20,26,38,23,39,44,26,33,34,48,32,35,50,51,56,37,47,52,38,52,46,50,52,46,49,49,53,52,55,49,58,54,54,54,57,58,57,59,58,59,60 };
        private static int key = 194;

        public static byte[] Data() {
            return Obfuscator.DeObfuscate(data, order, key);
        }
    }
}
