public delegate void LTCallback();
