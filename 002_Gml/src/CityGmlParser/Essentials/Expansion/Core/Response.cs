/*
 * Result slot for work that finishes later: State starts as Working and moves to Success with a
 * value, or to Failure.
 */
namespace CityGmlParser.Essentials.Expansion.Core
{
    public class Response<T>
    {
        public ResponseState State = ResponseState.Working;
        public T Value;
        public void CompleteSuccess(T value)
        {
            Value = value;
            State = ResponseState.Success;
        }

        public void CompleteFailure()
        {
            State = ResponseState.Failure;
        }
    }
}
