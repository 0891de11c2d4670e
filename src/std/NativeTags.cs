namespace std {
    /// <summary>
    /// Native text line, a tag for the pointer that TextLine holds.
    /// </summary>
    internal struct NativeTextLine { }

    /// <summary>
    /// Native OCR configuration, a tag for the pointer that OCRConfiguration holds.
    /// </summary>
    internal struct NativeOCRConfig { }
}
