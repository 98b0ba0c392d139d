/*
 * Declares two serializable enums with the same four wheel-role members in the same order.
 */
using System;

[Serializable]
public enum wheelType { Steer,SteerAndMotor,Motor,JustAWheel };

[Serializable]
public enum wheelTypes { Steer,SteerAndMotor,Motor,JustAWheel };
