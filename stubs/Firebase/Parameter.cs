namespace Firebase.Analytics
{
    public class Parameter
    {
        public Parameter(string parameterName, string parameterValue) { }
        public Parameter(string parameterName, long parameterValue) { }
        public Parameter(string parameterName, double parameterValue) { }
    }
}
