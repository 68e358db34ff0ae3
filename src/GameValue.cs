using UnityEngine;

/// <summary>
/// A value of the game. With a PlayerPrefs key it loads on construction and saves whenever it is
/// set (int and enums as ints, float as float); without one it is a plain run value.
/// </summary>
public class GameValue<T>
{
	T m_value;
	string m_key;

	public GameValue()
	{
	}

	public GameValue(string key, T defaultValue)
	{
		m_key = key;
		if (typeof(T) == typeof(float))
			m_value = (T)(object)PlayerPrefs.GetFloat(key, (float)(object)defaultValue);
		else if (typeof(T).IsEnum)
			m_value = (T)System.Enum.ToObject(typeof(T), PlayerPrefs.GetInt(key, System.Convert.ToInt32(defaultValue)));
		else
			m_value = (T)(object)PlayerPrefs.GetInt(key, (int)(object)defaultValue);
	}

	public T Value
	{
		get { return m_value; }
		set
		{
			m_value = value;
			if (m_key == null)
				return;

			if (typeof(T) == typeof(float))
				PlayerPrefs.SetFloat(m_key, (float)(object)value);
			else
				PlayerPrefs.SetInt(m_key, System.Convert.ToInt32(value));
		}
	}

	// The value as the screens show it
	public T GetDisplayValue
	{
		get { return m_value; }
	}
}
