#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace App.Messages {

  /// <summary>
  /// Local OCR engines.
  /// </summary>
  public enum OcrModelType {
    [pbr::OriginalName("OCR_MODEL_TYPE_UNKNOWN")] Unknown = 0,
    [pbr::OriginalName("WINDOWS_OCR")] WindowsOcr = 1,
    [pbr::OriginalName("TESSERACT_FAST")] TesseractFast = 2,
    [pbr::OriginalName("TESSERACT_NORMAL")] TesseractNormal = 3,
    [pbr::OriginalName("RAPID_OCR")] RapidOcr = 4,
    [pbr::OriginalName("RAPID_OCR_CJK")] RapidOcrCjk = 5,
  }
}

#endregion Designer generated code
