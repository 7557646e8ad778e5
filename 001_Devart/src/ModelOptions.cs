/// <summary>
/// SQL formatting switches; all are off by default, which gives compact SQL on one line.
/// </summary>
internal class ModelOptions {
  public bool ExtraSpaces { get; set; }

  public bool MultilineStatements { get; set; }

  public bool Indenting { get; set; }

  public bool ColumnListStacking { get; set; }

  /// <summary>
  /// The separator of list items.
  /// </summary>
  public string GetListSeparator() {
    return ExtraSpaces ? " , " : ", ";
  }

  /// <summary>
  /// The operator of an assignment or an equality test.
  /// </summary>
  public string GetAssignmentOperator() {
    return " = ";
  }

  public string ParameterSeparator {
    get { return GetListSeparator(); }
  }

  public void Enable() {
    SetAll(true);
  }

  public void Disable() {
    SetAll(false);
  }

  private void SetAll(bool value) {
    ExtraSpaces = value;
    MultilineStatements = value;
    Indenting = value;
    ColumnListStacking = value;
  }
}
