namespace Questionnaire.Model.Dto
{
  /// <summary>
  /// Reply of the remote API: the data, or null with a message saying why.
  /// </summary>
  public class BaseEntity<T>
    {
        public T Data { get; set; }
        public string Messge { get; set; }
    }
}
