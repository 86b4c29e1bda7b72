using System;

/// <summary>
/// The shape of a Java-to-managed callback taking one object reference and returning one (the
/// invokers' create).
/// </summary>
internal delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr klass, IntPtr p0);
