namespace std {
    /// <summary>
    /// Native text line, a tag for the pointer that TextLine holds.
    /// </summary>
    internal struct rt { }

    /// <summary>
    /// Native OCR configuration, a tag for the pointer that OCRConfiguration holds.
    /// </summary>
    internal struct fn { }
}
