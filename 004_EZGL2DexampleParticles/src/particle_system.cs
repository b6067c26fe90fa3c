using System;
using System.Collections.Generic;

using GL = OpenTK.Graphics.OpenGL.GL;

namespace EZGL2DexampleParticles
{
	class Particle
	{
		int ticks;

		public float x { get; set; }
		public float y { get; set; }
		public float dx { get; set; }
		public float dy { get; set; }
		public float angle { get; set; }
		public float speed { get; set; }

		public Particle()
		{
		}

		public void spawn(float x, float y, float angle, float speed)
		{
			this.angle = angle;
			this.x = x;
			this.y = y;
			this.speed = speed;
			// Velocity is fixed at spawn time, so a particle travels in a straight line at
			// constant speed.
			this.dx = (float)Math.Cos(angle) * speed;
			this.dy = (float)Math.Sin(angle) * speed;
		}

		public bool update(int screenWidth, int screenHeight)
		{
			ticks++;
			x += dx;
			y += dy;
			// A particle is only reported as gone once it is 32 pixels past an edge, so it leaves
			// the screen fully before it is recycled.
			if (x < -32)
				return true;
			else
			if (x > screenWidth + 32)
				return true;
			else
			if (y < -32)
				return true;
			else
			if (y > screenHeight + 32)
				return true;
			return false;
		}
	}

	class ParticleSystem
	{
		int size = 0;
		int max = 0;
		int ticks = 0;
		public IList<Particle> particles = new List<Particle>();
		Random random = new Random();

		public ParticleSystem(int numParticles)
		{
			max = numParticles;
			size = 0;
			// One extra particle beyond max is allocated for kill to use as swap space.
			for (int i = 0; i < max + 1; i++)
			{
				Particle particle = new Particle();
				particles.Add(particle);
			}
		}

		// Spawn a particle if there is room in the system.
		void spawn(float x, float y, float angle, float speed)
		{
			// When all max particles are live, further spawns are silently dropped until some are
			// killed.
			if (size < max)
			{
				particles[size].spawn(x, y, angle, speed);
				size++;
			}
		}

		// Kill a particle at the given index.
		// Put that particle at the end of the list.
		// Then swap it with the particle at the size-th
		// position of the list to maintain the size-th boundary.
		void kill(int index)
		{
			if (index < size)
			{
				size--;
				// The list holds max + 1 entries, so slot max is never a live particle and serves
				// as scratch space for this swap.
				particles[max] = particles[index];
				particles[index] = particles[size];
				particles[size] = particles[max];
			}
		}

		public void update(int screenWidth, int screenHeight)
		{
			ticks++;
			// Create a fountain that spins and moves around.
			float angle = (float)ticks / 4;
			// Each sum of two cosines lies in [-2, 2], so the emitter strays up to 300 pixels
			// horizontally and 200 vertically from the centre.
			float r1 = ((float)Math.Cos(ticks / 40.0) + (float)Math.Cos(ticks / 74.0)) * 150.0f;
			float r2 = ((float)Math.Sin(ticks / 54.0) + (float)Math.Cos(ticks / 30.0)) * 100.0f;
			float x = screenWidth / 2 - r1;
			float y = screenHeight / 2 - r2;
			float speed = 8.0f;
			spawn(x, y, angle, speed);
			spawn(x, y, angle + (float)Math.PI / 2.0f, speed);
			spawn(x, y, angle + (float)Math.PI,        speed);
			spawn(x, y, angle - (float)Math.PI / 2.0f, speed);
			// The second emitter mirrors the first through the screen centre and spins the
			// opposite way.
			angle = -(float)ticks / 4;
			x = screenWidth / 2 + r1;
			y = screenHeight / 2 + r2;
			spawn(x, y, angle,       speed);
			spawn(x, y, angle + (float)Math.PI / 2, speed);
			spawn(x, y, angle + (float)Math.PI,     speed);
			spawn(x, y, angle - (float)Math.PI / 2, speed);
			for (int i = 0; i < size; i++)
			{
				if (particles[i].update(screenWidth, screenHeight))
				{
					kill(i);
					// kill moved the last live particle into slot i: update it in this pass too.
					i--;
				}
			}
		}

		public void draw(EZGL2D.GL2D.SpriteGL sprite)
		{
			for (int i = 0; i < size; i++)
			{
				Particle particle = particles[i];
				// Scale the sprite on the x and y axes and rotate the sprite by the particle angle.
				EZGL2D.GL2D.SpriteRotateScale((int)particle.x, (int)particle.y,
					(float)(particle.angle * 180.0f / Math.PI),
					1.0f, 1.0f, EZGL2D.GL2D.SpriteGL.FLIP_NONE, sprite);
			}
		}

	}
}
