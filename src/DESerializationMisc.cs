/*
 * Round-trips values through DESerializer.ToBytes and DEDeserializer.FromBytes and logs the
 * results with DEDebug.Log. The values cover a class whose fields and properties mix order
 * attributes, an exclusion and private getters, arrays and lists holding nulls, bare primitives, a
 * null reference, and nested test classes. DoTests runs each case by building a value, serializing
 * it, reading it back as the type named in the generic argument, and logging a summary. Nothing is
 * asserted, so a failed round trip only shows up as a difference in the log.
 */
using System;
using System.Collections.Generic;

internal class DESerializationTester
{
	/// <summary>
	/// a, b, d and pl carry order values 10, 5 and 12 and 6, and the other members carry none, so
	/// one object exercises both marked and unmarked members.
	/// </summary>
	[DESerializer_Order(10)]
	public int a;
	[DESerializer_Order(5)]
	public long b;
	public string s;
	public float f;
	[DESerializer_Order(12)]
	public double d;
	public DateTime dt;
	public TimeSpan ts;
	public DateTimeOffset dto;

	[DESerializer_Exclude]
	public int j; // we won't serialize this

	public int pi { get; set; }
	[DESerializer_Order(6)]
	public long pl { get; set; }
	/// <summary>
	/// pf and pd can be set from outside but read only inside this class, which checks that members
	/// with a private getter still go through the round trip.
	/// </summary>
	public float pf { private get; set; }
	public double pd { private get; set; }
	public DateTime pdt { get; set; }
	public TimeSpan pts { get; set; }
	public DateTimeOffset pdto { get; set; }

	/// <summary>
	/// ObjectSummary is used so that the t0 and t1 log lines for the original and the copy can be
	/// compared side by side.
	/// </summary>
	public override string ToString()
	{
		return DEExtensions.ObjectSummary(this);
	}


	public static void DoTests()
	{
		DESerializationTester t = new DESerializationTester();
		t.a = 10;
		t.b = 20;
		t.s = "Alex";
		t.f = 3.141516f;
		t.j = 30;
		t.d = 1.2345678806304932;
		// The TimeSpan constructor takes ticks of 100 ns, so 3*100 ticks is 30 microseconds.
		t.ts = new TimeSpan(3*100);
		t.dt = DateTime.Now;
		t.dto = DateTimeOffset.Now;
		t.pdto = DateTimeOffset.UtcNow;
		// This gives pf about 6.283032 and pd about 2.4691357612609864, so the round trip can be
		// checked against known doubled values.
		t.pf = 2f*t.f;
		t.pd = 2*t.d;
		byte[] serial = DESerializer.ToBytes(t);
		DEDebug.Log("s.Length=" + serial.Length);
		DESerializationTester u = DEDeserializer.FromBytes<DESerializationTester>(serial);
		DEDebug.Log("t0=" + t.ToString());
		DEDebug.Log("t1=" + u.ToString());


		// Index 2 is a null slot, and indexes 0 and 3 hold the same instance, so the array path
		// sees both nulls and a repeated reference.
		DESerializationTester[] d1 = new DESerializationTester[4];
		d1[0] = t;
		d1[1] = u;
		d1[2] = null;
		d1[3] = t;

		serial = DESerializer.ToBytes(d1);

		// The decode and the log run only when serialization returned bytes. The loop condition
		// also guards against a null d2.
		if (serial != null)
		{
			DEDebug.Log("Serialized array size=" + serial.Length);
			DESerializationTester[] d2 = DEDeserializer.FromBytes<DESerializationTester[]>(serial);

			for (int i=0; d2 != null && i<d2.Length; i++)
			{
				DEDebug.Log(d2[i] == null ? "(null)" : d2[i].ToString());
			}
		}


		// The null sits in the middle of the list, so the elements after it must still line up
		// when read back.
		List<DESerializationTester> l1 = new List<DESerializationTester>();
		l1.Add(t);
		l1.Add(null);
		l1.Add(u);
		serial = DESerializer.ToBytes(l1);
		DEDebug.Log("Serialized list size=" + serial.Length);

		List<DESerializationTester> l2 = DEDeserializer.FromBytes<List<DESerializationTester>>(serial);
		for (int i=0; l2 != null && i<l2.Count; i++)
		{
			DEDebug.Log(l2[i] == null ? "(null)" : l2[i].ToString());
		}





		// A bare long goes through the round trip on its own, with no container around it.
		serial = DESerializer.ToBytes(141414L);
		long l9 = DEDeserializer.FromBytes<long>(serial);

		DEDebug.Log("l=" + l9);


		DEDebug.Log("1 through 4:");
		List<long> l4 = new List<long>();
		l4.Add(1);
		l4.Add(2);
		l4.Add(3);
		l4.Add(4);
		serial = DESerializer.ToBytes(l4);
		l4 = DEDeserializer.FromBytes<List<long>>(serial);
		for (int i=0; i<l4.Count; i++) // as there are no nulls, no need to check for it
		{
			DEDebug.Log(l4[i].ToString());
		}



		DEDebug.Log("1 through 8:");
		int[] a4 = new int[] { 1, 2, 3, 4, 5, 6, 7, 8 };
		serial = DESerializer.ToBytes(a4);
		a4 = DEDeserializer.FromBytes<int[]>(serial);
		for (int i=0; i < a4.Length; i++)
		{
			DEDebug.Log(a4[i].ToString());
		}





		// A null reference is serialized here, and the log line reports whether FromBytes gives
		// null back.
		DEObject me = null;
		serial = DESerializer.ToBytes(me);
		me = DEDeserializer.FromBytes<DEObject>(serial);
		DEDebug.Log("nullObj=" + (me == null ? "(null)" : "not null!"));


		// 255 is the largest byte value, so the top of the range is checked.
		byte b6 = 255;
		serial = DESerializer.ToBytes(b6);
		b6 = DEDeserializer.FromBytes<byte>(serial);
		DEDebug.Log("0xff: " + b6);


		bool b8 = true;
		serial = DESerializer.ToBytes(b8);
		b8 = DEDeserializer.FromBytes<bool>(serial);
		DEDebug.Log("bo=" + b8);



		SerialTestA sa1 = new SerialTestA();
		sa1.a = true;
		sa1.b = 20;
		sa1.c = 30;
		sa1.d = 40;
		sa1.s = "This is a test";
		sa1.pa = true;
		sa1.pb = 200;
		sa1.pc = 300;
		sa1.pd = 400;
		sa1.ps = "(pro) This is a test";
		// sa1 is replaced by its own deserialized copy, and the later cases nest that copy.
		serial = DESerializer.ToBytes(sa1);
		sa1 = DEDeserializer.FromBytes<SerialTestA>(serial);
		DEDebug.Log(DEExtensions.ObjectSummary(sa1));

		// The bytes written for SerialTestA are read as the subclass SerialTestAA, whose extra
		// field z was never part of the serialized object.
		SerialTestAA sa2 = DEDeserializer.FromBytes<SerialTestAA>(serial);
		DEDebug.Log(DEExtensions.ObjectSummary(sa2));


		SerialTestB sb1 = new SerialTestB();
		sb1.a = sa1;
		sb1.name = "B NAME";
		serial = DESerializer.ToBytes(sb1);
		sb1 = DEDeserializer.FromBytes<SerialTestB>(serial);
		DEDebug.Log(DEExtensions.ObjectSummary(sb1));


		SerialTestC sc1 = new SerialTestC();
		sc1.list = new List<SerialTestA>();
		sc1.list.Add(sa1); // active
		sc1.list.Add(null); // null
		sc1.list.Add(sa1); // also active
		serial = DESerializer.ToBytes(sc1);
		sc1 = DEDeserializer.FromBytes<SerialTestC>(serial);
		for (int i=0; i < sc1.list.Count; i++)
			DEDebug.Log(i + ": " + (sc1.list[i] != null ? sc1.list[i].ToString() + "\n\n" : "(null)"));


		// a is set, aa is null, the list holds a null, and the array has 10 slots with only index
		// 1 filled. listB and arrayB are left null, and name keeps its initializer.
		SerialTestD sd1 = new SerialTestD();
		sd1.a = sa1; // testing instance of A
		sd1.aa = null; // testing null sub-class of same class
		sd1.list = new List<SerialTestA>();
		sd1.list.Add(sa1); // active
		sd1.list.Add(null); // null
		sd1.list.Add(sa1); // also active
		sd1.array = new SerialTestA[10];
		sd1.array[1] = sa1;

		serial = DESerializer.ToBytes(sd1);
		sd1 = DEDeserializer.FromBytes<SerialTestD>(serial);
		DEDebug.Log(sd1.ToString());
	}


	/// <summary>
	/// SerialTestA declares the same five types twice, once as fields and once as auto-properties.
	/// </summary>
	class SerialTestA
	{
		public bool a;
		public byte b;
		public int c;
		public long d;
		public string s;
		public bool pa { get; set; }
		public byte pb { get; set; }
		public int pc { get; set; }
		public long pd { get; set; }
		public string ps { get; set; }

		public override string ToString()
		{
			return DEExtensions.ObjectSummary(this);
		}
	}

	class SerialTestAA : SerialTestA // this is a sub-class even though it serializes the parent's data
	{
		[DESerializer_Order(10)]
		public int z;
	}

	class SerialTestB
	{
		public SerialTestA a;
		public string name = "This is the name";
	}

	class SerialTestC
	{
		public List<SerialTestA> list;
	}

	class SerialTestD
	{
		public SerialTestA a;
		public SerialTestA aa;
		public List<SerialTestA> list;
		public List<SerialTestA> listB;
		public SerialTestA[] array;
		public SerialTestA[] arrayB;
		public string name = "This is the name";

		public override string ToString()
		{
			return DEExtensions.ObjectSummary(this);
		}
	}

}
