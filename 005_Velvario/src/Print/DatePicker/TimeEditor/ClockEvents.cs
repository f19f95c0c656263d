/*
 * Declares a change callback that takes a sender and a parameterless key-down callback.
 */
using System;

namespace Velvario.Print.DatePicker.TimeEditor
{
   public delegate void ChangeEventHandler(Object sender);
   public delegate void KeyDownHandler();

}
