using System;

/// <summary>
/// The shape of a Java-to-managed callback taking two object references and returning nothing (the
/// invokers' bind).
/// </summary>
internal delegate void _JniMarshal_PPLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
